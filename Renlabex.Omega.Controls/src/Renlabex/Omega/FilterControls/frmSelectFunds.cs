/*
 * A dialog that lists every fund from tblFund by name and lets the user select several. It starts
 * from a comma-separated list of fund ids and returns the chosen ids in the same form through
 * FundString.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.FilterControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmSelectFunds.
	/// </summary>
	public class frmSelectFunds : System.Windows.Forms.Form
	{
		private Renlabex.Controls.RenlabexGrid lstFunds;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSelectFunds(string funds)
		{
			// Incoming ids are compared as exact strings with fund_id, so "3, 7" preselects fund 3
			// but not 7, because " 7" keeps its space.
			string[] fundsArr = funds.Split(new char[]{','});
			InitializeComponent();

			lstFunds.Columns.NewColumn("fund_name","Fund Name");
			lstFunds.ColumnWidths = "100%";

			((Renlabex.Controls.RenlabexGridBehaviourStandard)lstFunds.Behaviour).MultipleSelection = true;

            DataTable dtFunds = DataManager.Query("SELECT fund_id, fund_name FROM tblFund ORDER BY fund_name");

			foreach (DataRow dr in dtFunds.Rows)
			{
				Renlabex.Controls.RenlabexGridRow row = lstFunds.Rows.NewRow();
				row[0].Value = dr[1].ToString();
				row.Value = dr[0].ToString();
				foreach(string fa in fundsArr)
				{
					if(fa == dr[0].ToString())
						row.Selected = true;
				}
			}
		}

		public string FundString
		{
			get
			{
				string retString = "";
				// Selected row values are joined with commas and the trailing comma is trimmed,
				// e.g. 3 and 7 give "3,7"; no selection gives an empty string.
				foreach(Renlabex.Controls.RenlabexGridRow gr in lstFunds.SelectedRows)
				{
					retString += gr.Value.ToString() +",";
				}
				if(retString.Length>0)
					retString = retString.Substring(0,retString.Length-1);
				return retString;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.lstFunds = new Renlabex.Controls.RenlabexGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFunds
			// 
			this.lstFunds.BackColor = System.Drawing.Color.White;
			this.lstFunds.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstFunds.BorderWidth = 1;
			this.lstFunds.DefaultColumnWidth = 100;
			this.lstFunds.DefaultRowHeight = 18;
			this.lstFunds.FireEvents = true;
			this.lstFunds.GridBehaviour = null;
			this.lstFunds.HeadingHeight = 18;
			this.lstFunds.Location = new System.Drawing.Point(8, 40);
			this.lstFunds.Name = "lstFunds";
			this.lstFunds.SelectedIndex = -1;
			this.lstFunds.SelectedValue = null;
			this.lstFunds.Size = new System.Drawing.Size(272, 192);
			this.lstFunds.SortColumn = null;
			this.lstFunds.SortDirection = false;
			this.lstFunds.TabIndex = 0;
			this.lstFunds.VScrollPosition = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Tip: Hold down control to select multiple.";
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(200, 240);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// frmSelectFunds
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 269);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstFunds);
			this.Name = "frmSelectFunds";
			this.Text = "frmSelectFunds";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
