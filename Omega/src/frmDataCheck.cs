/*
 * Runs every registered sanity-check tool's repair pass, then reports the outcome. cmdBegin_Click
 * drives the tools one after another on the UI thread, feeding their progress events to the
 * progress bar. It collects each tool's warnings and errors into the two lists.
 * cmdViewReport_Click later turns those lists into a text report, so it shows the results of the
 * most recent run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core.General;

namespace Renlabex.Omega
{
    public partial class frmDataCheck : OmegaBaseForm
    {
        public frmDataCheck()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Filled by cmdBegin_Click and read by cmdViewReport_Click; warnings hold automatic
        /// repairs, errors hold problems that were not resolved.
        /// </summary>
        List<string> warnings = new List<string>();
        List<string> errors = new List<string>();

        private void cmdBegin_Click(object sender, EventArgs e)
        {
            // The button is not re-enabled in this form, so each opening of the dialog allows a
            // single run.
            cmdBegin.Enabled = false;
            warnings = new List<string>();
            errors = new List<string>();

            List<SanityCheckTool> tools = SanityCheckTool.SanityCheckTools;

            foreach (SanityCheckTool tool in tools)
            {
                tool.SanityProgressChanged += new SanityCheckTool.SanityProgressChangedHandler(tool_SanityProgressChanged);
                tool.Repair();

                foreach (string warning in tool.Warnings)
                    warnings.Add("Repaired: " + tool.Name + " - " + warning);

                foreach (string err in tool.Errors)
                    errors.Add("Error: " + tool.Name + " - " + err);
            }

            // The report button stays visible only when there is something to report; a clean run
            // hides it again.
            cmdViewReport.Visible = true;

            if (errors.Count > 0)
            {
                Prompt.Error("The consistancy check tool discovered errors that could not be automatically resolved.\r\n\r\nPlease view the report and contact RENLABEX Technologies.", "Data Errors");
            }
            else if (warnings.Count > 0)
            {
                Prompt.Information("The consistancy check tool discovered errors which were automatically corrected.\r\n\r\nFor more information please view the report.", "Errors Corrected");
            }
            else
            {
                Prompt.Information("Checking is complete and your data contains no errors.", "Data Check Complete.");
                cmdViewReport.Visible = false;
            }
        }

        void tool_SanityProgressChanged(int count, int position, string message)
        {
            // Repair runs on the UI thread, so pumping messages here keeps the form painting and
            // the bar visibly moving.
            Application.DoEvents();

            // Maximum is set before Value so that a position such as 40 of 50 is within range when
            // it is assigned.
            this.progressBar1.Maximum = count;
            this.progressBar1.Value = position;
        }

        private void cmdViewReport_Click(object sender, EventArgs e)
        {
            StringBuilder text = new StringBuilder();

            // Errors come before warnings, so unresolved problems head the report.
            foreach (string err in errors)
            {
                text.AppendLine(err);
            }

            foreach (string warning in warnings)
            {
                text.AppendLine(warning);
            }

            frmTextViewer viewer = new frmTextViewer();
            viewer.TextBox.Text = text.ToString();
            viewer.Show();
        }
    }
}
