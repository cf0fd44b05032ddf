namespace Renlabex.Omega.Tabs
{
    partial class Dates
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Renlabex.Omega.Core.Table tblPerson;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.person_doj = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.person_dobp = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.record_dolv = new System.Windows.Forms.Label();
            this.person_disjunction_certificate = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Date of Joining";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "Date of Baptism";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 80);
            this.label4.Name = "label4";
            this.label4.TabIndex = 3;
            this.label4.Text = "Date of Last Visit";
            // 
            // person_doj
            // 
            this.person_doj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_doj.Date = new System.DateTime(((long)(0)));
            this.person_doj.Location = new System.Drawing.Point(112, 32);
            this.person_doj.Name = "person_doj";
            this.person_doj.Size = new System.Drawing.Size(128, 20);
            this.person_doj.TabIndex = 20;
            this.person_doj.Text = "";
            // 
            // person_dobp
            // 
            this.person_dobp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_dobp.Date = new System.DateTime(((long)(0)));
            this.person_dobp.Location = new System.Drawing.Point(112, 56);
            this.person_dobp.Name = "person_dobp";
            this.person_dobp.Size = new System.Drawing.Size(128, 20);
            this.person_dobp.TabIndex = 22;
            this.person_dobp.Text = "";
            // 
            // record_dolv
            // 
            this.record_dolv.Location = new System.Drawing.Point(112, 80);
            this.record_dolv.Name = "record_dolv";
            this.record_dolv.Size = new System.Drawing.Size(64, 16);
            this.record_dolv.TabIndex = 0;
            // 
            // person_disjunction_certificate
            // 
            this.person_disjunction_certificate.Location = new System.Drawing.Point(6, 4);
            this.person_disjunction_certificate.Name = "person_disjunction_certificate";
            this.person_disjunction_certificate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.person_disjunction_certificate.Size = new System.Drawing.Size(136, 24);
            this.person_disjunction_certificate.TabIndex = 24;
            this.person_disjunction_certificate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 23);
            this.label3.TabIndex = 25;
            this.label3.Text = "Disjunction Certificate";
            // 
            // Dates
            // 
            this.Controls.Add(this.label3);
            this.Controls.Add(this.person_disjunction_certificate);
            this.Controls.Add(this.record_dolv);
            this.Controls.Add(this.person_dobp);
            this.Controls.Add(this.person_doj);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Dates";
            this.Size = new System.Drawing.Size(248, 144);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private Renlabex.Controls.RenlabexCalendarTextBox person_doj;
        private Renlabex.Controls.RenlabexCalendarTextBox person_dobp;
        private System.Windows.Forms.Label record_dolv;
        private System.Windows.Forms.CheckBox person_disjunction_certificate;
        private System.Windows.Forms.Label label3;

    }
}
