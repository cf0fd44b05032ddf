namespace Renlabex.Omega.Controls
{
    partial class OrganisationPeriod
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.periodDropDown1 = new Renlabex.Omega.Controls.PeriodDropDown();
            this.organisationsDropDown1 = new Renlabex.Omega.Controls.OrganisationsDropDown();
            this.SuspendLayout();
            // 
            // periodDropDown1
            // 
            this.periodDropDown1.FormattingEnabled = true;
            this.periodDropDown1.Location = new System.Drawing.Point(161, 3);
            this.periodDropDown1.Name = "periodDropDown1";
            this.periodDropDown1.Size = new System.Drawing.Size(110, 21);
            this.periodDropDown1.TabIndex = 1;
            this.periodDropDown1.SelectedValueChanged += new System.EventHandler(this.periodDropDown1_SelectedValueChanged);
            // 
            // organisationsDropDown1
            // 
            this.organisationsDropDown1.FormattingEnabled = true;
            this.organisationsDropDown1.Location = new System.Drawing.Point(1, 3);
            this.organisationsDropDown1.Name = "organisationsDropDown1";
            this.organisationsDropDown1.Size = new System.Drawing.Size(157, 21);
            this.organisationsDropDown1.TabIndex = 0;
            this.organisationsDropDown1.SelectedValueChanged += new System.EventHandler(this.organisationsDropDown1_SelectedValueChanged);
            // 
            // OrganisationPeriod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.periodDropDown1);
            this.Controls.Add(this.organisationsDropDown1);
            this.Name = "OrganisationPeriod";
            this.Size = new System.Drawing.Size(272, 28);
            this.ResumeLayout(false);

        }

        #endregion

        public OrganisationsDropDown organisationsDropDown1;
        public PeriodDropDown periodDropDown1;
    }
}
