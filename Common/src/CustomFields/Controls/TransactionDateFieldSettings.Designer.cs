using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.CustomFields.Controls
{
    partial class TransactionDateFieldSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionDateFieldSettings));
            this.incomeReportCriteria1 = new Renlabex.Omega.IncomeRecording.Reports.IncomeReportCriteria();
            this.SuspendLayout();
            // incomeReportCriteria1
            this.incomeReportCriteria1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.incomeReportCriteria1.Location = new System.Drawing.Point(0, 0);
            this.incomeReportCriteria1.Name = "incomeReportCriteria1";
            this.incomeReportCriteria1.Size = new System.Drawing.Size(434, 215);
            this.incomeReportCriteria1.TabIndex = 0;
            // TransactionDateFieldSettings
            this.Controls.Add(this.incomeReportCriteria1);
            this.Name = "TransactionDateFieldSettings";
            this.Size = new System.Drawing.Size(434, 213);
            this.ResumeLayout(false);
        }

        #endregion

        private Omega.IncomeRecording.Reports.IncomeReportCriteria incomeReportCriteria1;

    }

}
