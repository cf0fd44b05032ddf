/*
 * Shows, in a one-column grid, the fields of a data selection that have a filter control. A
 * constructor stores the data selection, and PopulateFieldList later reads its standard fields and
 * adds one row for each qualifying field. The selection must therefore be set before the list is
 * populated.
 */
namespace Renlabex.Reports.Generation.Gui
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Renlabex.Controls;

    [Serializable]
	public class CustomFieldGrid : System.Windows.Forms.UserControl
	{
		private Renlabex.Controls.RenlabexGrid lstCustomFields;
		private DataSelection dataSelection;
		private Field selectedField;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when called with disposing true, and the base
			// class is always called afterwards.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFieldGrid));
            this.lstCustomFields = new Renlabex.Controls.RenlabexGrid();
            this.SuspendLayout();
            // 
            // lstCustomFields
            // 
            this.lstCustomFields.BackColor = System.Drawing.Color.White;
            this.lstCustomFields.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstCustomFields.BorderWidth = 1;
            this.lstCustomFields.DefaultColumnWidth = 100;
            this.lstCustomFields.DefaultRowHeight = 18;
            this.lstCustomFields.FireEvents = true;
            this.lstCustomFields.GridBehaviour = null;
            this.lstCustomFields.HeadingHeight = 18;
            this.lstCustomFields.Location = new System.Drawing.Point(3, 3);
            this.lstCustomFields.Name = "lstCustomFields";
            this.lstCustomFields.PrintColumnWidths = "";
            this.lstCustomFields.PrintLandscape = false;
            this.lstCustomFields.PrintTitle = "Untitled";
            this.lstCustomFields.SelectedIndex = -1;
            this.lstCustomFields.SelectedValue = null;
            this.lstCustomFields.Size = new System.Drawing.Size(111, 152);
            this.lstCustomFields.SortColumn = null;
            this.lstCustomFields.SortDirection = true;
            this.lstCustomFields.TabIndex = 0;
            this.lstCustomFields.VScrollPosition = 0;
            // 
            // CustomFieldGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstCustomFields);
            this.Name = "CustomFieldGrid";
            this.Size = new System.Drawing.Size(117, 158);
            this.ResumeLayout(false);

		}
		#endregion

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CustomFieldGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Create the information grid
			lstCustomFields.Columns.NewColumn("Field");
            // This constructor is given no selection, so it uses
            // DataSelection.UnSerializingDataSelection, and PopulateFieldList then reads fields
            // from that object.
            dataSelection = DataSelection.UnSerializingDataSelection;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataSelection">Data selection from which to obtain fields</param>
		public CustomFieldGrid(DataSelection dataSelection)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Create the information grid
			lstCustomFields.Columns.NewColumn("Field");
		
			this.dataSelection = dataSelection;
		}

		/// <summary>
		/// The selected field in the grid
		/// </summary>
		public Field SelectedField
		{
			get
			{
				return selectedField;
			}
			set
			{
				// Only stores the value; the grid's own selection is neither read nor changed
				// here.
				selectedField = value;
			}
		}

		/// <summary>
		/// Populate the field list with the fields available from the data selection
		/// </summary>
		public void PopulateFieldList()
		{
			List<Field> fields = dataSelection.StandardFields;

			// Each call adds rows without clearing the grid, so any rows already present stay.
			foreach (Field field in fields)
			{
				// Fields with a null FilterControl are skipped; for example, three standard fields
				// where one lacks a filter control give two rows.
				if (field.FilterControl != null)
				{
					RenlabexGridRow oRow = lstCustomFields.Rows.NewRow();
					// The cell value is the Field object itself.
					oRow[0].Value = field;
				}
			}

			// Repaints the grid so the newly added rows appear.
			lstCustomFields.Invalidate();
		}
	}
}
