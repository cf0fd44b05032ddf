/*
 * A small dialog that finds a record from the envelope number typed into a numeric box. The Find
 * button, which is also the AcceptButton so Enter triggers it, runs FindHolder. FindHolder counts
 * matching records joined to person data. If any match, it loads the record, closes the dialog,
 * stores the record id in ApplicationData under "recordID" and signals "RefreshRecord" with that
 * id through ModuleManager. A number of 0 does nothing. No match, or any exception, shows a
 * not-found message.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;


#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    #region Class Header
    /// <summary>
    /// Summary description for frmFindEnvelopeHolder.
    /// </summary>
    public class frmFindEnvelopeHolder : OmegaBaseForm

	{
        private Label label2;
		private Button cmdCancel;
        private Label label3;
        private Button cmdGo;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private Renlabex.Controls.NumericTextBox envelope_no;
		/// <summary>
		/// Holds designer components. Dispose releases them only when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor, Dispose
        #region Constructor
        /// <summary>
        /// Constructor for frmFindEnvelopeHolder.
        /// </summary>
        //--------------------------------------------------------------
        public frmFindEnvelopeHolder()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        } //frmFindEnvelopeHolder
        #endregion

        #region Dispose
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #endregion

        #region Windows Forms Designer generated code
        #region This method is used by the Designer
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindEnvelopeHolder));
            this.cmdGo = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.envelope_no = new Renlabex.Controls.NumericTextBox();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.envelope_no);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.cmdGo);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.gift_aid_shadow_24;
            this.screenPanel1.ScreenName = "Find Envelope Holder";
            this.screenPanel1.Size = new System.Drawing.Size(310, 130);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 130);
            this.pnlButtonBar.Size = new System.Drawing.Size(310, 50);
            // 
            // cmdGo
            // 
            this.cmdGo.Image = global::Renlabex.Omega.Properties.Resources.find_plain_16;
            this.cmdGo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdGo.Location = new System.Drawing.Point(198, 88);
            this.cmdGo.Name = "cmdGo";
            this.cmdGo.Size = new System.Drawing.Size(60, 25);
            this.cmdGo.TabIndex = 6;
            this.cmdGo.Text = "   &Find";
            this.cmdGo.Click += new System.EventHandler(this.cmdGo_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Envelope No:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete_16_shadow;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(213, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(85, 28);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "    &Close";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(34, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(264, 32);
            this.label2.TabIndex = 2;
            this.label2.Text = "To search for the envelope holder enter the envelope number below and press \'Find" +
                "\'";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 50);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 7;
            this.infoImage1.Tooltip = "";
            // 
            // envelope_no
            // 
            this.envelope_no.AllowDecimalValues = false;
            this.envelope_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.envelope_no.Location = new System.Drawing.Point(92, 91);
            this.envelope_no.Name = "envelope_no";
            this.envelope_no.Size = new System.Drawing.Size(100, 20);
            this.envelope_no.TabIndex = 8;
            this.envelope_no.Text = "0";
            this.envelope_no.TreatBlankAsZero = false;
            // 
            // frmFindEnvelopeHolder
            // 
            this.AcceptButton = this.cmdGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(310, 180);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFindEnvelopeHolder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find Envelope Holder";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        #endregion

        #region Event Handlers

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void FindHolder()
        {
            try
            {
                // The box starts at "0", so an untouched box skips the lookup without any message.
                if (envelope_no.NumberAsInt != 0)
                {
                    // The inner join requires a tblPerson row, so a tblRecord row with this crn
                    // but no person counts as 0 and is reported as not found.
                    string sValue = DataManager.ReturnValue("SELECT COUNT(*) FROM tblRecord INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id WHERE record_crn = " + envelope_no.NumberAsInt).ToString();

                    if (sValue != "0")
                    {
                        // If several records share the crn, only the first row's record_id is
                        // used.
                        DataTable dt = DataManager.Query("SELECT * FROM tblRecord WHERE record_crn = " + envelope_no.NumberAsInt);

                        // The table is already loaded, so the lines below read only dt and shared
                        // state, not this form's controls.
                        this.Close();

                        // Other modules read the current record id from this shared "recordID"
                        // key. The signal passes the same id as a string.
                        ApplicationData["recordID"] = dt.Rows[0]["record_id"].ToString();
                            ModuleManager.Signal("RefreshRecord", ApplicationData["recordID"].ToString());

                    }
                    else
                    {
                        // Shows the same text as the exception path below, but with a "Not Found"
                        // caption.
                        MessageBox.Show("The envelope holder could not be found. Please check and try again!", "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            { MessageBox.Show("The envelope holder could not be found. Please check and try again!", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }
        /// <summary>
        /// Runs the lookup; Enter does the same through AcceptButton.
        /// </summary>
        private void cmdGo_Click(object sender, EventArgs e)
        {
            FindHolder();
        }

        private void envelope_no_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same lookup as the Find button.
            if (e.KeyChar == (char)Keys.Enter)
            { FindHolder(); }
        }
        #endregion
	}
}
