using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The IControlManager the client installs (Managers.ControlManager), through which the core
	/// fills screens from data rows and gathers them back; the work is done by Service.
	/// </summary>
	public class ControlManager : IControlManager
	{
		private static Dictionary<string, string> recordTypes;

		/// <summary>
		/// Record type ids (tblRecordType.record_type_id) by record type name, read on first use.
		/// </summary>
		public static Dictionary<string, string> RecordTypes
		{
			get
			{
				if (recordTypes == null)
				{
					Dictionary<string, string> types = new Dictionary<string, string>();
					foreach (DataRow row in DataManager.Query("SELECT record_type_id, record_type_name FROM tblRecordType").Rows)
						types[row["record_type_name"].ToString()] = row["record_type_id"].ToString();
					recordTypes = types;
				}
				return recordTypes;
			}
		}

		public object ReturnObjectField(string FieldName, object Obj)
		{
			return Service.ReturnObjectField(FieldName, Obj);
		}

		/// <summary>
		/// Fills the controls, and the controls inside them, from the row's matching columns.
		/// </summary>
		public void PopulateControlCollection(ICollection controls, DataRow data)
		{
			Service.PopulateControlCollection(controls, data, true);
		}

		public void SelectItemInCombo(ComboBox combo, string itemValue)
		{
			Service.SelectItemInCombo(combo, itemValue);
		}

		public DataRow ReturnDataIntoDataRow(ICollection Controls, DataRow Row)
		{
			return Service.ReturnDataIntoDataRow(Controls, Row);
		}

		public Control ReturnControl(ICollection ControlCollection, string ControlName)
		{
			return Service.ReturnControl(ControlCollection, ControlName);
		}

		public Control ReturnControl(ICollection ControlCollection, string ControlName, bool Descend)
		{
			return Service.ReturnControl(ControlCollection, ControlName, Descend);
		}

		public void PopulateComboFromTable(IDataManager dataManager, string keyField, string valField, string table, ComboBox cmbCtl)
		{
			Service.PopulateComboFromTable(dataManager, keyField, valField, table, cmbCtl);
		}
	}
}
