/*
 * Dialog that adds a new pastoral type or renames an existing one in tblPastoralType. The
 * parameterless constructor opens it for a new row, while the constructor that takes an id loads
 * that row's current name into the text box. Save checks that the trimmed name is not empty, then
 * inserts or updates depending on which constructor was used, and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	public partial class frmPastoralSetup : Form
	{
		private GroupBoxArea groupBoxArea1;
		private TextBox txtName;
		private Label label1;
		private Button cmdSave;
		private Button cmdCancel;
		private bool newRecord = false;
		/// <summary>
		/// Row id passed in for editing, spliced as text into the SELECT and UPDATE; it stays empty
		/// for a new record.
		/// </summary>
		private string pastoralType = "";

		public frmPastoralSetup()
		{
			InitializeComponent();
			newRecord = true;
		}

		public frmPastoralSetup(string pastoralTypeID)
		{
			InitializeComponent();
			newRecord = false;
			pastoralType = pastoralTypeID;
			txtName.Text = DataManager.ReturnValue("SELECT pastoral_type_name FROM tblPastoralType WHERE pastoral_type_id = " + pastoralType).ToString();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			if (txtName.Text.Trim().Length == 0)
			{
				Prompt.Alert("You must enter a pastoral type!", "Pastoral Type");
				return;
			}
		
			if (newRecord)
				{
				// Only new names are checked for duplicates; a rename goes straight to the UPDATE
				// below.
				string count = DataManager.ReturnValue("SELECT COUNT(*) FROM tblPastoralType where pastoral_type_name = " + 
					DataManager.ReturnValueAsString(txtName.Text.Trim(), SqlType.SqlString)).ToString();
				// The count comes back as text, so any result other than "0" is treated as a
				// duplicate and keeps the dialog open.
				if (count == "0")
				{
					DataManager.Execute("INSERT INTO tblPastoralType (pastoral_type_name) VALUES (" + DataManager.ReturnValueAsString(txtName.Text.Trim(), SqlType.SqlString) + ") ");
				}
				else
				{
					Prompt.Alert("This pastoral type already exists!", "Pastoral Type");
					return;
				}
			}
			else
			{
				DataManager.Execute("UPDATE tblPastoralType SET pastoral_type_name = " + DataManager.ReturnValueAsString(txtName.Text.Trim(), SqlType.SqlString) +
					" WHERE pastoral_type_id = " + pastoralType);
			}
			Close();
			DialogResult=DialogResult.OK;
		}
	}
}
