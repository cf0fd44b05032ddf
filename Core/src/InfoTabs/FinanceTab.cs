/*
 * Shows and saves a person record's pledge amount and anonymous-giving flag, and shows whether the
 * record has an envelope number. New sets up an empty record with the allocate panel showing.
 * LoadRecord reads tblRecord and tblCRN by recordId and chooses which panel to show. Save writes
 * the pledge and the flag back. The recordId and newRecord fields are shared: after New, Save
 * takes the id from Managers.ApplicationData instead. txtPledge_Validating keeps focus in the
 * pledge box until its text is a number.
 */
namespace Renlabex.Omega.InfoTabs
{
    using System;
    using System.Windows.Forms;
    using Renlabex.Omega.Core;
    using Renlabex.Omega.Core.Interfaces;

    /// <summary>
    /// Tab to do with Finance Stuff
    /// </summary>
    public class FinanceTab : ChurchInfoTab
    {
        /// <summary>
        /// Set by LoadRecord, or by Save when newRecord is true, and placed directly into the SQL
        /// text of every query.
        /// </summary>
        private string recordId = "";
        /// <summary>
        /// True after New and false after LoadRecord; Save uses it to decide where recordId comes
        /// from.
        /// </summary>
        private bool newRecord = false;

        #region Private Methods
        
        private CheckBox record_anonymous;
        private Label label1;
        private Label label2;
        private TextBox txtPledge;
        private Label lblEnvNumber;
        private Label label3;
        private Label label4;
        private Label lblJoint;
        /// <summary>
        /// Shares its location and size with pnlEnvelope, so the code keeps only one of the two
        /// visible at a time.
        /// </summary>
        private Renlabex.Controls.GroupBoxArea pnlAllocate;

        private Renlabex.Controls.GroupBoxArea pnlEnvelope;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.record_anonymous = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPledge = new System.Windows.Forms.TextBox();
            this.lblEnvNumber = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblJoint = new System.Windows.Forms.Label();
            this.pnlAllocate = new Renlabex.Controls.GroupBoxArea();
            this.pnlEnvelope = new Renlabex.Controls.GroupBoxArea();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.pnlAllocate.SuspendLayout();
            this.pnlEnvelope.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // record_anonymous
            // 
            this.record_anonymous.AutoSize = true;
            this.record_anonymous.Location = new System.Drawing.Point(13, 29);
            this.record_anonymous.Name = "record_anonymous";
            this.record_anonymous.Size = new System.Drawing.Size(166, 17);
            this.record_anonymous.TabIndex = 0;
            this.record_anonymous.Text = "Report givings as Anonymous";
            this.record_anonymous.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pledge";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(56, 189);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "£";
            // 
            // txtPledge
            // 
            this.txtPledge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPledge.Location = new System.Drawing.Point(75, 187);
            this.txtPledge.Name = "txtPledge";
            this.txtPledge.Size = new System.Drawing.Size(66, 20);
            this.txtPledge.TabIndex = 3;
            this.txtPledge.Text = "0";
            this.txtPledge.Validating += new System.ComponentModel.CancelEventHandler(this.txtPledge_Validating);
            // 
            // lblEnvNumber
            // 
            this.lblEnvNumber.AutoSize = true;
            this.lblEnvNumber.Location = new System.Drawing.Point(126, 38);
            this.lblEnvNumber.Name = "lblEnvNumber";
            this.lblEnvNumber.Size = new System.Drawing.Size(0, 13);
            this.lblEnvNumber.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 61);
            this.label3.TabIndex = 0;
            this.label3.Text = "This Person has been allocated Envelope Number:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(183, 74);
            this.label4.TabIndex = 1;
            this.label4.Text = "This person has no envelope allocated.  Use the Allocate Envelope option from the" +
                " Actions button or use the Manage Envelopes option in the Income section.";
            // 
            // lblJoint
            // 
            this.lblJoint.AutoSize = true;
            this.lblJoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJoint.Location = new System.Drawing.Point(15, 71);
            this.lblJoint.Name = "lblJoint";
            this.lblJoint.Size = new System.Drawing.Size(174, 13);
            this.lblJoint.TabIndex = 1;
            this.lblJoint.Text = "Note: This is a joint envelope";
            // 
            // pnlAllocate
            // 
            this.pnlAllocate.BackColor = System.Drawing.Color.White;
            this.pnlAllocate.BarColor = System.Drawing.Color.DarkRed;
            this.pnlAllocate.Controls.Add(this.label4);
            this.pnlAllocate.DisabledBarColor = System.Drawing.Color.Transparent;
            this.pnlAllocate.Highlighted = false;
            this.pnlAllocate.Location = new System.Drawing.Point(13, 67);
            this.pnlAllocate.Name = "pnlAllocate";
            this.pnlAllocate.Size = new System.Drawing.Size(205, 100);
            this.pnlAllocate.TabIndex = 1;
            this.pnlAllocate.Title = "Allocate";
            this.pnlAllocate.TitleColor = System.Drawing.Color.White;
            this.pnlAllocate.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pnlAllocate.Visible = false;
            // 
            // pnlEnvelope
            // 
            this.pnlEnvelope.BackColor = System.Drawing.Color.White;
            this.pnlEnvelope.BarColor = System.Drawing.Color.DarkRed;
            this.pnlEnvelope.Controls.Add(this.lblJoint);
            this.pnlEnvelope.Controls.Add(this.label3);
            this.pnlEnvelope.Controls.Add(this.lblEnvNumber);
            this.pnlEnvelope.DisabledBarColor = System.Drawing.Color.Transparent;
            this.pnlEnvelope.Highlighted = false;
            this.pnlEnvelope.Location = new System.Drawing.Point(13, 67);
            this.pnlEnvelope.Name = "pnlEnvelope";
            this.pnlEnvelope.Size = new System.Drawing.Size(205, 100);
            this.pnlEnvelope.TabIndex = 2;
            this.pnlEnvelope.Title = "Allocated";
            this.pnlEnvelope.TitleColor = System.Drawing.Color.White;
            this.pnlEnvelope.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.pnlEnvelope);
            this.groupBoxArea1.Controls.Add(this.record_anonymous);
            this.groupBoxArea1.Controls.Add(this.pnlAllocate);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.txtPledge);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(12, 16);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(262, 257);
            this.groupBoxArea1.TabIndex = 12;
            this.groupBoxArea1.Title = "Setup the person\'s contribution options";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // FinanceTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxArea1);
            this.Description = "Setup the person\'s income options";
            this.Name = "FinanceTab";
            this.Priority = 15;
            this.SecurityCode = "Finance\\Income Recording\\Membership Settings";
            this.Size = new System.Drawing.Size(623, 367);
            this.Title = "Contributions";
            this.pnlAllocate.ResumeLayout(false);
            this.pnlEnvelope.ResumeLayout(false);
            this.pnlEnvelope.PerformLayout();
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        /// <summary>
        /// Creates a new FinanceTab
        /// </summary>
        public FinanceTab()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Loads the New Mode
        /// </summary>
        
        public override void New()
        {
            // A new record has no envelope number yet, so the allocate panel is shown and the
            // joint note is hidden.
            newRecord = true;
            pnlEnvelope.Visible = false;
            pnlAllocate.Visible = true;
            lblJoint.Visible = false;
        }

        /// <summary>
        /// Takes the Selected Record Ready for Edit
        /// </summary>
        /// <param name="recordID"></param>
        public override void LoadRecord(string recordID)
        {
            recordId = recordID;
            newRecord = false;
            
            string pledge = "";
            
            pledge =  Managers.DataManager.ReturnValue("SELECT record_pledge from tblRecord WHERE record_id = " + recordId).ToString();
            
            // An empty pledge column shows as 0, so the box always starts with a number.
            if(pledge =="")
                pledge="0";
            
            txtPledge.Text = pledge;

            // bool.Parse accepts only "True" or "False", in any case; any other text throws.
            record_anonymous.Checked = bool.Parse(Managers.DataManager.ReturnValue("SELECT record_anonymous FROM tblRecord WHERE record_id = " + recordId).ToString());

            // CHECK SET UP OF ENVELOPES - CHECK JOINT AS WELL

            string crnCount = Managers.DataManager.ReturnValue("SELECT Count(*) FROM tblCRN WHERE record_id = " + recordId).ToString();
            // record_crn holds the envelope number, while crnCount counts this record's rows in
            // tblCRN; the two are used together below.
            string crn = Managers.DataManager.ReturnValue("SELECT record_crn FROM tblRecord WHERE record_id = " + recordId).ToString();

            pnlEnvelope.Visible = false;
            pnlAllocate.Visible = false;

            int intCrn = 0;
            try
            {
                // An empty or non-numeric crn throws here, the exception is swallowed and intCrn
                // stays 0, so the record is treated as having no envelope. For example, crn ""
                // shows the allocate panel.
                intCrn = int.Parse(crn.ToString());
            }
            catch (Exception) { }

            // If no allocation number, show allocation panel.
            if (intCrn == 0)
            {
                pnlEnvelope.Visible = false;
                pnlAllocate.Visible = true;
                lblJoint.Visible = false;
            }
            else
            {
                pnlEnvelope.Visible = true;
                pnlAllocate.Visible = false;
                // The raw column text is shown, not the parsed number.
                lblEnvNumber.Text = crn;

                // The joint note appears when the record has a non-zero envelope number but no
                // tblCRN rows. For example, crn "12" with count "0" shows the note.
                if (crnCount == "0")
                {
                    lblJoint.Visible = true;
                }
                else
                    lblJoint.Visible = false;
            }

        }

        /// <summary>
        /// Save Changes
        /// </summary>
        public override void Save()
        {
            // New never sets recordId, so the id of the freshly created record is read from
            // application data.
            if(newRecord)
                recordId = Managers.ApplicationData["recordID"].ToString();
            
            string pledge =txtPledge.Text.Trim();

            if( pledge.Length == 0)
                pledge ="0";

            double pledgeValue;
            // The text is parsed in the current culture and written in invariant form, so the SQL
            // always gets '.' as the decimal point. Under a German culture, "1.234,5" becomes
            // 1234.5. Unparseable text is saved as 0.
            if (double.TryParse(pledge, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out pledgeValue))
                pledge = pledgeValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                pledge = "0";

            IDataManager dataManager = Managers.DataManager;
            dataManager.Query("UPDATE tblRecord SET record_pledge =  "+pledge
                                                    +", record_anonymous =  " + Managers.DataManager.ReturnValueAsString(record_anonymous.Checked, SqlType.Bit)
                                                    +" WHERE record_id = "+ recordId);

        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "1" };
            }
        }

        private void txtPledge_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(txtPledge.Text.Trim().Length == 0)
            {  
                return;  
            } 

            try
            {
                // Like Save, this parses in the current culture with NumberStyles.Any. On failure,
                // cancelling the event keeps focus in the box.
                double.Parse(txtPledge.Text, System.Globalization.NumberStyles.Any);
            }
            catch(Exception)
            {
                MessageBox.Show("You can only enter a number for the pledge amount!", "Invalid Pledge Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }

        }

        private void cmdAllocate_Click(object sender, EventArgs e)
        {
            MessageBox.Show("show enevelope allocate wizard!");
            // Reloads the record so that the panels match the stored envelope data.
            LoadRecord(this.recordId);
        }


    }
}
