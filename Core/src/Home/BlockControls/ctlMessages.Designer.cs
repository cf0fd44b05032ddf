namespace Renlabex.Omega.Home.BlockControls
{
    partial class ctlMessage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            //
            // ctlMessage
            //
            
            this.Name = "ctlMessage";
            this.Size = new System.Drawing.Size(240, 32);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlMessage_MouseUp);

            
        }
        #endregion
    }
}
