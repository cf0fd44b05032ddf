/*
 * Lets the user pick a quick-entry record type from the module inventory, then opens that type's
 * form and captures the new record's ID. With exactly one QuickEntries entry, the grid stays empty
 * and ShouldLaunch is set, so Launch can open that type directly. Otherwise every entry is listed
 * for the user to choose before pressing OK. Both paths end in LaunchType, which closes this form
 * with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using System.Reflection;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmPopoutQuickEntry : System.Windows.Forms.Form
	{
		private string recordId = "";
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmkOK;
		private Renlabex.Controls.RenlabexGrid lstQuickTypes;

		private System.ComponentModel.Container components = null;

		private bool shouldLaunch = false;
		private string launchType = "";

		public frmPopoutQuickEntry()
		{
			InitializeComponent();
			lstQuickTypes.Columns.NewColumn("quickType", "Record Type");
			lstQuickTypes.ColumnWidths = "100%";

			XmlNode quickEntryModules = ModuleInventory.Node.ReturnNodeByType("QuickEntries");
			if (quickEntryModules.Nodes.Count == 1)
			{
				// In the single-entry case, the name is stored for Launch instead of being listed.
				this.shouldLaunch = true;
				this.launchType = quickEntryModules.Nodes[0].Name;
			}
			else
			{
				foreach (XmlNode quick in quickEntryModules.Nodes)
				{
					RenlabexGridRow quickRow = lstQuickTypes.Rows.NewRow();
					quickRow[0].Value = quick.Name;
					// The row value is the entry name, so SelectedValue later gives the name that
					// LaunchType looks up.
					quickRow.Value = quick.Name;
				}
			}

		}

		public bool ShouldLaunch
		{
			get
			{
				return this.shouldLaunch;
			}
		}

		/// <summary>
		/// launchType is non-empty only when the constructor found a single entry.
		/// </summary>
		public void Launch()
		{
			LaunchType(launchType);
		}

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


		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmkOK = new System.Windows.Forms.Button();
			this.lstQuickTypes = new Renlabex.Controls.RenlabexGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.cmkOK);
			this.panel1.Controls.Add(this.lstQuickTypes);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(320, 200);
			this.panel1.TabIndex = 1;
			// 
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.Location = new System.Drawing.Point(224, 168);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 176;
			this.cmdCancel.Text = "Cancel";
			//
			// cmkOK
			//
			this.cmkOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmkOK.Location = new System.Drawing.Point(136, 168);
			this.cmkOK.Name = "cmkOK";
			this.cmkOK.TabIndex = 175;
			this.cmkOK.Text = "OK";
			this.cmkOK.Click += new System.EventHandler(this.cmkOK_Click);
			// 
			// lstQuickTypes
			// 
			this.lstQuickTypes.BackColor = System.Drawing.Color.White;
			this.lstQuickTypes.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstQuickTypes.BorderWidth = 1;
			this.lstQuickTypes.DefaultColumnWidth = 100;
			this.lstQuickTypes.DefaultRowHeight = 18;
			this.lstQuickTypes.FireEvents = true;
			this.lstQuickTypes.GridBehaviour = null;
			this.lstQuickTypes.HeadingHeight = 18;
			this.lstQuickTypes.Location = new System.Drawing.Point(8, 72);
			this.lstQuickTypes.Name = "lstQuickTypes";
			this.lstQuickTypes.SelectedIndex = -1;
			this.lstQuickTypes.SelectedValue = null;
			this.lstQuickTypes.Size = new System.Drawing.Size(296, 80);
			this.lstQuickTypes.SortColumn = null;
			this.lstQuickTypes.SortDirection = false;
			this.lstQuickTypes.TabIndex = 133;
			this.lstQuickTypes.VScrollPosition = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 24);
			this.label1.TabIndex = 132;
			this.label1.Text = "Please select which type of record you would like to create:";
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(8, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(168, 24);
			this.label13.TabIndex = 131;
			this.label13.Text = "Record Quick Entry";
			// 
			// frmPopoutQuickEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 200);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmPopoutQuickEntry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmQuickEntry";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public string RecordID
		{
			get { return this.recordId; }
			set { this.recordId = value; }
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
		}

		private void cmkOK_Click(object sender, System.EventArgs e)
		{
			if (lstQuickTypes.SelectedValue == null)
			{
                MessageBox.Show("Please select a record type first.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				LaunchType(lstQuickTypes.SelectedValue.ToString());
			}
		}

		/// <summary>
		/// Creates the form named by the entry's Base property from Omega.RecordTypes and shows it
		/// modally. RecordID is read by reflection only when that form returns OK. This form
		/// reports OK either way, so RecordID keeps its prior value when the inner form is
		/// cancelled.
		/// </summary>
		private void LaunchType(string quickType)
		{
			this.Hide();
			XmlNode quickEntryModules = ModuleInventory.Node.ReturnNodeByType("QuickEntries");
			XmlNode quickTypeNode = quickEntryModules.ReturnNodeByName(quickType);
			Form formToPop = (Form)Renlabex.Omega.Core.Managers.ModuleManager.CreateModuleObject(quickTypeNode.Properties["Base"].ToString(), "Omega.RecordTypes");
			if (formToPop.ShowDialog() == DialogResult.OK)
			{
				PropertyInfo idProp = formToPop.GetType().GetProperty("RecordID");
				this.recordId = idProp.GetValue(formToPop, new object[0]).ToString();
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
	
}
