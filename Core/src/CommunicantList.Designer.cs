namespace Renlabex.Omega
{
    partial class CommunicantList
    {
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
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 277);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Size = new System.Drawing.Size(198, 199);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.reportOrder1);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Controls.Add(this.chkNonMembers);
            this.groupBoxArea1.Size = new System.Drawing.Size(251, 277);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(466, 277);
            this.splitContainer1.SplitterDistance = 251;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Communicant List";
            this.screenPanel1.Size = new System.Drawing.Size(481, 326);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 326);
            this.pnlButtonBar.Size = new System.Drawing.Size(481, 50);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(1, 56);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 44);
            this.districtFilter1.TabIndex = 0;
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(8, 106);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.ShowEnvelopeOrder = false;
            this.reportOrder1.Size = new System.Drawing.Size(205, 160);
            this.reportOrder1.TabIndex = 1;
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(8, 30);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(130, 17);
            this.chkNonMembers.TabIndex = 2;
            this.chkNonMembers.Text = "Include Non Members";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // CommunicantList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 376);
            this.Name = "CommunicantList";
            this.ReportText = "Communicant List";
            this.Text = "Communicant List";
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Renlabex.Omega.Controls.DistrictFilter districtFilter1;
        private Renlabex.Omega.Controls.ReportOrder reportOrder1;
        #endregion
        private Renlabex.Omega.DataSelections.Members individuals = new Renlabex.Omega.DataSelections.Members();
        private System.Windows.Forms.CheckBox chkNonMembers;
        private System.Collections.Generic.List<string> reportField = new System.Collections.Generic.List<string>();

    }
}
