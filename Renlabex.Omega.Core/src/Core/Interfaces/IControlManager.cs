/*
 * Contract binding WinForms controls to DataRows: fill a control collection from a row and read it
 * back into one, find a control by name (with an overload taking a Descend flag), and select or
 * load combo box items, loading through an IDataManager.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for IControlManager.
	/// </summary>
	public interface IControlManager
	{
		object ReturnObjectField(string FieldName, object Obj);
		void PopulateControlCollection(ICollection controls, DataRow data);
		void SelectItemInCombo(ComboBox combo, String itemValue);
		DataRow ReturnDataIntoDataRow(ICollection Controls, DataRow Row);
		Control ReturnControl(ICollection ControlCollection, string ControlName);
        Control ReturnControl(ICollection ControlCollection, string ControlName, bool Descend);
		void PopulateComboFromTable(IDataManager dataManager, string keyField, string valField, string table, ComboBox cmbCtl);
	}
}
