#region Using

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Renlabex.Reports.Output.Labels
{
	/// <summary>
	/// Used to select the type of field to be added to the label, e.g.
	/// and actual customer field in the data, or a custom text field
	/// </summary>
	public class FieldInformationPanel : System.Windows.Forms.UserControl
	{
		#region Fields

		private LabelItem				labelItem;
		private UserControl				designer;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlSettingsContainer;
		private System.Windows.Forms.ComboBox cmbType;
		private Renlabex.Controls.NumericTextBox fieldWidth;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// CTor
		/// </summary>
		public FieldInformationPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets/Sets the current LabelItem
		/// </summary>
		[Browsable( false )]
		public LabelItem	LabelItem
		{
			get
			{
				// The width box is copied into the item on every read, so edits reach the item
				// only when this property is read. Reading it while no item is assigned returns
				// null.
				if( labelItem != null )
					labelItem.Width = ( float )fieldWidth.NumberAsDouble;

				return labelItem;
			}
			set
			{
				// Null hides the details and resets the width to 100. labelItem is cleared.
				if( value == null )
				{
					labelItem = null;
					fieldWidth.Text = "100";
					pnlDetails.Visible = false;
					Invalidate();
				}
				else
				{
					fieldWidth.Text = value.Width.ToString( );
					labelItem = value;
					pnlDetails.Visible = true;
				}
			}
		}

		#endregion

		#region Method overrides

		/// <summary>
		/// Paint background
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint (e);

			if( labelItem == null )
			{
				// The hint is inset 100 pixels on each side and starts 40 pixels above the middle.
				e.Graphics.DrawString( "Select or add a field to begin.", Font, new SolidBrush( ForeColor ), new Rectangle( 100, Height / 2 - 40, Width - 200, 1000 ) );
			}
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// The items are compared by text, so these literals must match the combo items "Field" and
		/// "Text".
		/// </summary>
		private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Add the appropriate designer component
			if( cmbType.SelectedItem.ToString( ) == "Text" )
			{
				AttachDesigner( new LabelItemTextDesigner( ) );
			}

			if( cmbType.SelectedItem.ToString( ) == "Field" )
			{
				AttachDesigner( new LabelItemFieldDesigner( ) );
			}
		}
		#endregion

		#region Etcetera

		/// <summary>
		/// If the data for the selected item is available, the
		/// UserControl for altering the item data is added to the form
		/// and any prior data for the item is shown.
		/// </summary>
		/// <param name="ctl"></param>
		private void AttachDesigner( UserControl ctl )
		{
			Debug.Assert( ctl != null, "ctl != null" );

			if( designer != null )
			{
				pnlSettingsContainer.Controls.Remove( designer );
				designer.Dispose( );
			}

			designer = ctl;
			// Fill lets the designer track the settings container, which is anchored to grow with
			// the panel.
			designer.Dock = DockStyle.Fill;

			// Each call replaces the previous designer control in the container.
			pnlSettingsContainer.Controls.Add( designer );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlDetails = new System.Windows.Forms.Panel();
			this.pnlSettingsContainer = new System.Windows.Forms.Panel();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.fieldWidth = new Renlabex.Controls.NumericTextBox();
			this.pnlDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.fieldWidth);
			this.pnlDetails.Controls.Add(this.pnlSettingsContainer);
			this.pnlDetails.Controls.Add(this.cmbType);
			this.pnlDetails.Controls.Add(this.label2);
			this.pnlDetails.Controls.Add(this.label1);
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetails.Location = new System.Drawing.Point(0, 0);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Size = new System.Drawing.Size(247, 214);
			this.pnlDetails.TabIndex = 0;
			this.pnlDetails.Visible = false;
			// 
			// pnlSettingsContainer
			// 
			this.pnlSettingsContainer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.pnlSettingsContainer.Location = new System.Drawing.Point(3, 74);
			this.pnlSettingsContainer.Name = "pnlSettingsContainer";
			this.pnlSettingsContainer.Size = new System.Drawing.Size(241, 137);
			this.pnlSettingsContainer.TabIndex = 2;
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.FormattingEnabled = true;
			this.cmbType.Items.AddRange(new object[] {
														 "Field",
														 "Text"});
			this.cmbType.Location = new System.Drawing.Point(69, 14);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(153, 21);
			this.cmbType.TabIndex = 1;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Type:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Width:";
			this.fieldWidth.AllowDecimalValues = false;
			this.fieldWidth.Location = new System.Drawing.Point(69, 46);
			this.fieldWidth.Name = "fieldWidth";
			this.fieldWidth.Size = new System.Drawing.Size(100, 20);
			this.fieldWidth.TabIndex = 3;
			this.fieldWidth.Text = "60";
			this.fieldWidth.TreatBlankAsZero = false;
			// 
			// FieldInformationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlDetails);
			this.Name = "FieldInformationPanel";
			this.Size = new System.Drawing.Size(247, 214);
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
