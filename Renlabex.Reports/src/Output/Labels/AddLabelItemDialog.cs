/*
 * A modal form that builds or edits a label item, either a data field or plain text, with its font
 * and horizontal alignment. The two mode radios swap a field or text designer control into the
 * group box, and each swap runs the LabelItem getter, which keeps labelItem of the type the mode
 * needs and copies the font dialog's font and the checked alignment into it. The LabelItem setter
 * loads an existing item into the controls; OK copies the designer's values into labelItem and
 * closes with DialogResult.OK.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Renlabex.Reports.Output.Labels
{
	public class AddLabelItemDialog : System.Windows.Forms.Form
	{
		#region Private Vars

		private LabelItemContainer container;
		private Renlabex.Reports.Output.Labels.LabelItemFieldDesigner field;
		private LabelItemTextDesigner text;
		/// <summary>
		/// The item being built or edited; null only until the constructor's first mode switch runs
		/// the getter.
		/// </summary>
		private LabelItem labelItem;
		private System.Windows.Forms.RadioButton rbField;
		private System.Windows.Forms.RadioButton rbText;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label2;
		private string fontFamily = "Arial";
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button cmdChangeFont;
		private System.Windows.Forms.Label lblFontName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rbRight;
		private System.Windows.Forms.RadioButton rbCentre;
		private System.Windows.Forms.RadioButton rbLeft;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor

		public AddLabelItemDialog(LabelItemContainer container)
		{
			this.container = container;
			this.InitializeComponent();
			// InitializeComponent checks rbField before wiring its handler, so this call is what
			// first places the field designer and creates labelItem.
			this.rbText_CheckedChanged(this, new EventArgs());

			if (Renlabex.Controls.WizardForm.StandardIcon != null)
				this.Icon = Renlabex.Controls.WizardForm.StandardIcon;
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// rbLeft is likewise checked before its handler is wired, so no alignment event fires
		/// while the form is built.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddLabelItemDialog));
      this.rbField = new System.Windows.Forms.RadioButton();
      this.rbText = new System.Windows.Forms.RadioButton();
      this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
      this.label2 = new System.Windows.Forms.Label();
      this.fontDialog1 = new System.Windows.Forms.FontDialog();
      this.lblFontName = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.rbRight = new System.Windows.Forms.RadioButton();
      this.rbCentre = new System.Windows.Forms.RadioButton();
      this.rbLeft = new System.Windows.Forms.RadioButton();
      this.label3 = new System.Windows.Forms.Label();
      this.cmdChangeFont = new System.Windows.Forms.Button();
      this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // rbField
      // 
      this.rbField.AutoSize = true;
      this.rbField.Checked = true;
      this.rbField.Location = new System.Drawing.Point( 27, 123 );
      this.rbField.Name = "rbField";
      this.rbField.Size = new System.Drawing.Size( 85, 17 );
      this.rbField.TabIndex = 0;
      this.rbField.TabStop = true;
      this.rbField.Text = "Insert a Field";
      this.rbField.UseVisualStyleBackColor = true;
      this.rbField.CheckedChanged += new System.EventHandler( this.rbText_CheckedChanged );
      // 
      // rbText
      // 
      this.rbText.AutoSize = true;
      this.rbText.Location = new System.Drawing.Point( 130, 123 );
      this.rbText.Name = "rbText";
      this.rbText.Size = new System.Drawing.Size( 96, 17 );
      this.rbText.TabIndex = 0;
      this.rbText.Text = "Insert plain text";
      this.rbText.UseVisualStyleBackColor = true;
      this.rbText.CheckedChanged += new System.EventHandler( this.rbText_CheckedChanged );
      // 
      // groupBoxArea1
      // 
      this.groupBoxArea1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.groupBoxArea1.BackColor = System.Drawing.Color.White;
      this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
      this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
      this.groupBoxArea1.Highlighted = false;
      this.groupBoxArea1.Location = new System.Drawing.Point( 27, 150 );
      this.groupBoxArea1.Name = "groupBoxArea1";
      this.groupBoxArea1.Size = new System.Drawing.Size( 398, 161 );
      this.groupBoxArea1.TabIndex = 1;
      this.groupBoxArea1.Title = "Item Details";
      this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
      this.groupBoxArea1.TitleFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point( 35, 328 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 31, 13 );
      this.label2.TabIndex = 3;
      this.label2.Text = "Font:";
      // 
      // fontDialog1
      // 
      this.fontDialog1.Font = new System.Drawing.Font( "Tahoma", 9.25F );
      // 
      // lblFontName
      // 
      this.lblFontName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.lblFontName.Location = new System.Drawing.Point( 161, 328 );
      this.lblFontName.Name = "lblFontName";
      this.lblFontName.Size = new System.Drawing.Size( 161, 23 );
      this.lblFontName.TabIndex = 6;
      this.lblFontName.Text = "Arial";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point( 35, 357 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 106, 13 );
      this.label1.TabIndex = 3;
      this.label1.Text = "Horizontal Alignment:";
      // 
      // panel1
      // 
      this.panel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.panel1.Controls.Add( this.rbRight );
      this.panel1.Controls.Add( this.rbCentre );
      this.panel1.Controls.Add( this.rbLeft );
      this.panel1.Location = new System.Drawing.Point( 161, 351 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size( 263, 21 );
      this.panel1.TabIndex = 7;
      // 
      // rbRight
      // 
      this.rbRight.AutoSize = true;
      this.rbRight.Location = new System.Drawing.Point( 111, 3 );
      this.rbRight.Name = "rbRight";
      this.rbRight.Size = new System.Drawing.Size( 50, 17 );
      this.rbRight.TabIndex = 0;
      this.rbRight.Text = "Right";
      this.rbRight.UseVisualStyleBackColor = true;
      this.rbRight.CheckedChanged += new System.EventHandler( this.rbLeft_CheckedChanged );
      // 
      // rbCentre
      // 
      this.rbCentre.AutoSize = true;
      this.rbCentre.Location = new System.Drawing.Point( 51, 3 );
      this.rbCentre.Name = "rbCentre";
      this.rbCentre.Size = new System.Drawing.Size( 56, 17 );
      this.rbCentre.TabIndex = 0;
      this.rbCentre.Text = "Centre";
      this.rbCentre.UseVisualStyleBackColor = true;
      this.rbCentre.CheckedChanged += new System.EventHandler( this.rbLeft_CheckedChanged );
      // 
      // rbLeft
      // 
      this.rbLeft.AutoSize = true;
      this.rbLeft.Checked = true;
      this.rbLeft.Location = new System.Drawing.Point( 2, 3 );
      this.rbLeft.Name = "rbLeft";
      this.rbLeft.Size = new System.Drawing.Size( 43, 17 );
      this.rbLeft.TabIndex = 0;
      this.rbLeft.TabStop = true;
      this.rbLeft.Text = "Left";
      this.rbLeft.UseVisualStyleBackColor = true;
      this.rbLeft.CheckedChanged += new System.EventHandler( this.rbLeft_CheckedChanged );
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point( 35, 15 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 400, 89 );
      this.label3.TabIndex = 9;
      this.label3.Text = resources.GetString( "label3.Text" );
      // 
      // cmdChangeFont
      // 
      this.cmdChangeFont.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.cmdChangeFont.Image = global::Renlabex.Reports.Properties.Resources.font_16_plain;
      this.cmdChangeFont.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdChangeFont.Location = new System.Drawing.Point( 328, 323 );
      this.cmdChangeFont.Name = "cmdChangeFont";
      this.cmdChangeFont.Size = new System.Drawing.Size( 97, 23 );
      this.cmdChangeFont.TabIndex = 5;
      this.cmdChangeFont.Text = "   &Change...";
      this.cmdChangeFont.UseVisualStyleBackColor = true;
      this.cmdChangeFont.Click += new System.EventHandler( this.cmdChangeFont_Click );
      // 
      // infoImage1
      // 
      this.infoImage1.BackColor = System.Drawing.Color.Transparent;
      this.infoImage1.Image = ( (System.Drawing.Image)( resources.GetObject( "infoImage1.Image" ) ) );
      this.infoImage1.Location = new System.Drawing.Point( 12, 15 );
      this.infoImage1.Name = "infoImage1";
      this.infoImage1.Size = new System.Drawing.Size( 16, 16 );
      this.infoImage1.TabIndex = 8;
      this.infoImage1.Tooltip = "";
      // 
      // cmdCancel
      // 
      this.cmdCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Image = global::Renlabex.Reports.Properties.Resources.delete_16_plain;
      this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdCancel.Location = new System.Drawing.Point( 338, 390 );
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size( 97, 28 );
      this.cmdCancel.TabIndex = 2;
      this.cmdCancel.Text = "&Cancel";
      this.cmdCancel.UseVisualStyleBackColor = true;
      // 
      // cmdOK
      // 
      this.cmdOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.cmdOK.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
      this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdOK.Location = new System.Drawing.Point( 232, 390 );
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size( 100, 28 );
      this.cmdOK.TabIndex = 2;
      this.cmdOK.Text = "&OK";
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
      // 
      // AddLabelItemDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 447, 430 );
      this.Controls.Add( this.cmdChangeFont );
      this.Controls.Add( this.label3 );
      this.Controls.Add( this.infoImage1 );
      this.Controls.Add( this.panel1 );
      this.Controls.Add( this.lblFontName );
      this.Controls.Add( this.label1 );
      this.Controls.Add( this.label2 );
      this.Controls.Add( this.cmdCancel );
      this.Controls.Add( this.cmdOK );
      this.Controls.Add( this.groupBoxArea1 );
      this.Controls.Add( this.rbText );
      this.Controls.Add( this.rbField );
      this.Name = "AddLabelItemDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Add Label Item";
      this.panel1.ResumeLayout( false );
      this.panel1.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Wired to both mode radios, so one switch runs it twice; clearing the group box first
		/// leaves only the designer for the checked mode. Designers are made once and kept, so
		/// their contents survive a switch away and back. A 398 by 161 group box gives a designer
		/// 382 wide and 123 high, 32 from the top.
		/// </summary>
		private void rbText_CheckedChanged(object sender, EventArgs e)
		{
			this.groupBoxArea1.Controls.Clear();

			if (this.rbField.Checked)
			{
				if (this.field == null)
					this.field = new LabelItemFieldDesigner();
				this.field.Left = 8;
				this.field.Width = this.groupBoxArea1.Width - 16;
				this.field.Top = 32;
				this.field.Height = this.groupBoxArea1.Height - 38;
				this.groupBoxArea1.Controls.Add(this.field);
			}
			else
			{
				if (this.text == null)
					this.text = new LabelItemTextDesigner();
				this.text.Left = 8;
				this.text.Width = this.groupBoxArea1.Width - 16;
				this.text.Top = 32;
				this.text.Height = this.groupBoxArea1.Height - 38;
				this.groupBoxArea1.Controls.Add(this.text);
			}

			// Running the getter here keeps labelItem of the type the current mode needs, which
			// the casts in cmdOK_Click rely on.
			this.labelItem = this.LabelItem;
		}

		#endregion

		public LabelItem LabelItem
		{
			get
			{
				if (this.rbText.Checked)
				{
					System.Diagnostics.Debug.Assert(this.text != null, "text != null");
					// Switching mode replaces the item with a new one of the other type; prefix,
					// suffix and WhenBlank are copied only in cmdOK_Click.
					if (this.labelItem == null || !(this.labelItem is LabelItemText))
					{
						this.labelItem = new LabelItemText(this.text.TextValue);
					}
					else
						((LabelItemText)this.labelItem).Text = this.text.TextValue;
				}
				else
				{
					System.Diagnostics.Debug.Assert(this.field != null, "field != null");
					if (this.labelItem == null || !(this.labelItem is LabelItemField))
					{
						this.labelItem = new LabelItemField(this.field.FieldName);
					}
					else
						((LabelItemField)this.labelItem).FieldName = this.field.FieldName;
				}
				// Every read rewrites font, width and alignment from the controls, overwriting
				// what the item held.
				this.labelItem.FontFamily = this.fontDialog1.Font.FontFamily.Name;
				this.labelItem.FontSize = this.fontDialog1.Font.Size;
				this.labelItem.FontStyle = this.fontDialog1.Font.Style;
				this.labelItem.Width = 60.0f;

				if (this.rbLeft.Checked)
					this.labelItem.HorizontalAlignment = "Left";
				if (this.rbCentre.Checked)
					this.labelItem.HorizontalAlignment = "Centre";
				if (this.rbRight.Checked)
					this.labelItem.HorizontalAlignment = "Right";

				return this.labelItem;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("LabelItem");

				string loadedFontFamily = value.FontFamily;
				float loadedFontSize = value.FontSize;
				System.Drawing.FontStyle loadedFontStyle = value.FontStyle;
				string loadedAlignment = value.HorizontalAlignment;

				this.labelItem = value;
				if (this.labelItem is LabelItemField)
				{
					this.field = new LabelItemFieldDesigner();
					this.field.FieldName = ((LabelItemField)this.labelItem).FieldName;
					this.field.Prefix = ((LabelItemField)this.labelItem).Prefix;
					this.field.Suffix = ((LabelItemField)this.labelItem).Suffix;
					this.field.WhenBlank = ((LabelItemField)this.labelItem).WhenBlank;
					// Setting Checked raises rbText_CheckedChanged, which reads the getter and
					// writes the dialog's current font and alignment back into the item being
					// loaded; the item's own values are saved beforehand and put back after this
					// point.
					this.rbField.Checked = true;
				}
				else
				{
					// Any item that is not a LabelItemField is treated as a LabelItemText; another
					// type would make this cast throw.
					this.text = new LabelItemTextDesigner();
					this.text.TextValue = ((LabelItemText)this.labelItem).Text;
					this.rbText.Checked = true;
				}

				this.labelItem.FontFamily = loadedFontFamily;
				this.labelItem.FontSize = loadedFontSize;
				this.labelItem.FontStyle = loadedFontStyle;
				this.labelItem.HorizontalAlignment = loadedAlignment;

				// The font dialog is loaded with the item's font so that the handler call at the
				// end writes the same font back.
				this.lblFontName.Text = this.labelItem.FontFamily;
				System.Drawing.Font font = new System.Drawing.Font(this.labelItem.FontFamily, this.labelItem.FontSize, this.labelItem.FontStyle);
				this.fontDialog1.Font = font;

				// An alignment other than Centre or Right selects Left, and the closing handler
				// call then rewrites the item to Left.
				switch (value.HorizontalAlignment)
				{
					case "Centre":
						this.rbCentre.Checked = true;
						break;
					case "Right":
						this.rbRight.Checked = true;
						break;
					default:
						this.rbLeft.Checked = true;
						break;
				}
				this.rbText_CheckedChanged(this, new EventArgs());
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.Assert(this.container != null, "container != null");

			// The cast below holds because each mode switch has left labelItem of the matching
			// type.
			if (this.rbField.Checked)
			{
				System.Diagnostics.Debug.Assert(this.field != null, "field != null");
				if (this.labelItem == null)
					this.labelItem = new LabelItemField(this.field.FieldName);
				LabelItemField labelItemField = (LabelItemField)this.labelItem;
				labelItemField.FieldName = this.field.FieldName;
				labelItemField.Prefix = this.field.Prefix;
				labelItemField.Suffix = this.field.Suffix;
				labelItemField.WhenBlank = this.field.WhenBlank;
			}
			else
			{
				System.Diagnostics.Debug.Assert(this.text != null, "text != null");
				if (this.labelItem == null)
					this.labelItem = new LabelItemText(this.text.TextValue);
				LabelItemText labelItemText = (LabelItemText)this.labelItem;
				labelItemText.Text = this.text.TextValue;
			}
			this.labelItem.Width = 60.0f;

			// cmdOK has no DialogResult of its own, so it is set here before closing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdChangeFont_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.Assert(this.fontDialog1 != null, "fontDialog1 != null");

			// The dialog opens on the item's current font; cancelling it leaves the label, the
			// item and fontFamily unchanged.
			if (this.labelItem != null)
			{
				fontDialog1.Font = this.labelItem.CreateFont();
			}
			if (fontDialog1.ShowDialog() == DialogResult.OK)
			{
				lblFontName.Text = fontDialog1.Font.FontFamily.Name;
				fontFamily = fontDialog1.Font.FontFamily.Name;
				if (this.labelItem != null)
				{
					labelItem.FontFamily = this.fontDialog1.Font.FontFamily.Name;
					labelItem.FontStyle = this.fontDialog1.Font.Style;
					labelItem.FontSize = this.fontDialog1.Font.Size;
				}
			}
		}

		private void rbLeft_CheckedChanged(object sender, EventArgs e)
		{
			// Shared by the three alignment radios; with no labelItem yet there is nothing to
			// update.
			if (this.labelItem == null)
				return;
			if (this.rbLeft.Checked)
				this.labelItem.HorizontalAlignment = "Left";
			if (this.rbCentre.Checked)
				this.labelItem.HorizontalAlignment = "Centre";
			if (this.rbRight.Checked)
				this.labelItem.HorizontalAlignment = "Right";
		}
	}
}
