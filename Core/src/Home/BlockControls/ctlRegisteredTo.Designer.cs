namespace Renlabex.Omega.Home.BlockControls
{
    partial class ctlRegisteredTo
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
            this.SuspendLayout();
            // 
            // ctlRegisteredTo
            // 
            this.Icon = global::Renlabex.Omega.Properties.Resources.church;
            this.Name = "ctlRegisteredTo";
            this.Size = new System.Drawing.Size(350, 200);
            this.Title = "Registered To";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
