namespace Renlabex.Omega.Home.BlockControls
{
    partial class ctlSetupTasks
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ctlSetupTasks
            //
            Icon = global::Renlabex.Omega.Properties.Resources.document_gear1;
            this.Name = "ctlSetupTasks";
            this.Size = new System.Drawing.Size(262, 179);
            this.Title = "Setup Tasks";
            this.ResumeLayout(false);


        }


    }
}
