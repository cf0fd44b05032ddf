namespace Renlabex.Reports.Generation.Sorts
{
    partial class SortItem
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
            this.fieldName = new System.Windows.Forms.ComboBox();
            this.fieldDirection = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fieldName
            // 
            this.fieldName.FormattingEnabled = true;
            this.fieldName.Items.AddRange(new object[] {
            "None"});
            this.fieldName.Location = new System.Drawing.Point(32, 3);
            this.fieldName.Name = "fieldName";
            this.fieldName.Size = new System.Drawing.Size(144, 21);
            this.fieldName.TabIndex = 0;
            this.fieldName.Text = "None";
            this.fieldName.SelectedIndexChanged += new System.EventHandler(this.fieldName_SelectedIndexChanged);
            this.fieldName.TextChanged += new System.EventHandler(this.fieldName_TextChanged);
            // 
            // fieldDirection
            // 
            this.fieldDirection.FormattingEnabled = true;
            this.fieldDirection.Items.AddRange(new object[] {
            "Ascending",
            "Descending"});
            this.fieldDirection.Location = new System.Drawing.Point(182, 3);
            this.fieldDirection.Name = "fieldDirection";
            this.fieldDirection.Size = new System.Drawing.Size(87, 21);
            this.fieldDirection.TabIndex = 1;
            this.fieldDirection.Text = "Ascending";
            this.fieldDirection.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Then by:";
            // 
            // SortItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fieldDirection);
            this.Controls.Add(this.fieldName);
            this.Name = "SortItem";
            this.Size = new System.Drawing.Size(277, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox fieldName;
        private System.Windows.Forms.ComboBox fieldDirection;
        private System.Windows.Forms.Label label1;
    }
}
