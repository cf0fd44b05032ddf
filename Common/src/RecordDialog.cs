using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Plain dialog that edits one row of a module table: one labelled control per field, loaded
	/// from the row with the given id (or a new row) and written back on OK.
	/// </summary>
	public class RecordDialog : Form
	{
		protected Table table;
		private Dictionary<string, Control> fields = new Dictionary<string, Control>();
		private int nextTop = 12;
		protected Button cmdOK = new Button();
		protected Button cmdCancel = new Button();

		/// <summary>
		/// An empty or null id starts a new row; otherwise the row whose primary key is the id is
		/// loaded (the id must be a whole number).
		/// </summary>
		public RecordDialog(string title, string tableName, string id)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(360, 80);
			cmdOK.Text = "&OK";
			cmdOK.Click += new EventHandler(cmdOK_Click);
			cmdCancel.Text = "&Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(cmdOK);
			Controls.Add(cmdCancel);
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;

			table = RelationshipManager.Tables[tableName].Clone();
			if (string.IsNullOrEmpty(id))
				table.NewRecord();
			else
				table.Query(table.PrimaryKey + " = " + long.Parse(id));
			if (table.CurrentRow == null)
				throw new DataException("No " + tableName + " row with id " + id);
		}

		/// <summary>
		/// Adds a labelled control for a field (a TextBox unless one is given) and shows the row's
		/// value in it.
		/// </summary>
		protected Control AddField(string label, string field, Control box = null, int height = 21)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.SetBounds(12, nextTop + 3, 110, 18);
			if (box == null)
				box = new TextBox();
			if (box is TextBox && height > 21)
				((TextBox)box).Multiline = ((TextBox)box).AcceptsReturn = true;
			box.SetBounds(126, nextTop, 222, height);
			Controls.Add(lbl);
			Controls.Add(box);
			fields[field] = box;
			nextTop += height + 8;
			ClientSize = new Size(360, nextTop + 48);
			cmdOK.SetBounds(180, nextTop + 8, 80, 28);
			cmdCancel.SetBounds(268, nextTop + 8, 80, 28);
			object value = table.CurrentRow.Table.Columns.Contains(field) ? table.CurrentRow[field] : DBNull.Value;
			if (box is CheckBox)
				((CheckBox)box).Checked = value != DBNull.Value && Convert.ToBoolean(value);
			else if (box is DateTimePicker)
				((DateTimePicker)box).Value = value != DBNull.Value ? Convert.ToDateTime(value) : DateTime.Today;
			else if (box is ComboBox && value != DBNull.Value)
				((ComboBox)box).SelectedValue = value;
			else if (!(box is ComboBox))
				box.Text = value.ToString();
			return box;
		}

		/// <summary>
		/// Adds a drop-down list of the query's rows (value and display columns) for a field.
		/// </summary>
		protected ComboBox AddList(string label, string field, string sql, string valueMember, string displayMember)
		{
			ComboBox list = new ComboBox();
			list.DropDownStyle = ComboBoxStyle.DropDownList;
			Controls.Add(list);
			list.DisplayMember = displayMember;
			list.ValueMember = valueMember;
			list.DataSource = DataManager.Query(sql);
			return (ComboBox)AddField(label, field, list);
		}

		/// <summary>
		/// Checks the entered values before they are written; returns false to keep the dialog
		/// open.
		/// </summary>
		protected virtual bool CheckValues()
		{
			return true;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (!CheckValues())
				return;
			foreach (KeyValuePair<string, Control> pair in fields)
			{
				Control box = pair.Value;
				if (box is CheckBox)
					table.CurrentRow[pair.Key] = ((CheckBox)box).Checked;
				else if (box is DateTimePicker)
					table.CurrentRow[pair.Key] = ((DateTimePicker)box).Value;
				else if (box is ComboBox)
					table.CurrentRow[pair.Key] = ((ComboBox)box).SelectedValue ?? DBNull.Value;
				else
					table.CurrentRow[pair.Key] = box.Text;
			}
			table.Save();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
