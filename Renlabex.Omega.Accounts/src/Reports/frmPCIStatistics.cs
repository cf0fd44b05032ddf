using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The statistical return: the answers to questions G01 to G31 for a year
    /// (tblStatisticsQuestions), saved and printed through StatisticalReport.
    /// </summary>
    public class frmPCIStatistics : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private TextBox year = new TextBox();
        private DataGridView lstAnswers = DialogLayout.Grid();
        private DataTable answers = new DataTable();

        public frmPCIStatistics()
        {
            screenPanel1.ScreenName = "Statistical Return";
            ClientSize = new System.Drawing.Size(360, 520);
            int y = 40;
            DialogLayout.Row(screenPanel1, "Year", year, ref y);
            // Under Mono an answer confirmed with Return or Tab sends the focus through Year and back to the grid:
            // reload only a year the user has typed, or the answer is wiped before it is saved.
            year.Leave += delegate { if (year.Modified) LoadAnswers(); year.Modified = false; };
            answers.Columns.Add("question_code", typeof(string));
            answers.Columns.Add("question_answer", typeof(string));
            for (int i = 1; i <= 31; i++) answers.Rows.Add("G" + i.ToString("00"), "");
            DialogLayout.Columns(lstAnswers, "question_code", "Question", "question_answer", "Answer");
            lstAnswers.ReadOnly = false;
            lstAnswers.Columns["question_code"].ReadOnly = true;
            lstAnswers.Dock = DockStyle.None;
            lstAnswers.SetBounds(5, y, screenPanel1.Width - 10, screenPanel1.Height - y - 5);
            lstAnswers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstAnswers.DataSource = answers;
            // Under Mono a button clicked while a cell is edited leaves no control with the keyboard, and a
            // click on the grid does not take it back: the answers typed next would go nowhere.
            lstAnswers.MouseDown += delegate { lstAnswers.Focus(); };
            screenPanel1.Controls.Add(lstAnswers);
            DialogLayout.Button(pnlButtonBar, "Close", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Save && Print", DialogResult.None, cmdPrint_Click);
            DialogLayout.Button(pnlButtonBar, "Save", DialogResult.None, delegate { SaveAnswers(); });

            if (!Connected) return;
            year.Text = SettingManager.ReturnDbSetting("FinancialYear", DateTime.Today.Year.ToString());
            LoadAnswers();
        }

        private string Year
        {
            get { return DataManager.ReturnValueAsString(year.Text.Trim(), SqlType.String); }
        }

        private void LoadAnswers()
        {
            DataTable saved = DataManager.Query("SELECT question_code, question_answer FROM tblStatisticsQuestions WHERE question_year = " + Year);
            foreach (DataRow row in answers.Rows)
            {
                DataRow[] found = saved.Select("question_code = '" + row["question_code"] + "'");
                row["question_answer"] = found.Length > 0 ? found[0]["question_answer"].ToString() : "";
            }
        }

        private void SaveAnswers()
        {
            lstAnswers.EndEdit();
            DataManager.Execute("DELETE FROM tblStatisticsQuestions WHERE question_year = " + Year);
            foreach (DataRow row in answers.Rows)
                if (row["question_answer"].ToString().Trim() != "")
                    DataManager.Execute("INSERT INTO tblStatisticsQuestions ( question_year, question_code, question_answer ) VALUES ( " + Year + ", '" +
                        row["question_code"] + "', " + DataManager.ReturnValueAsString(row["question_answer"].ToString().Trim(), SqlType.String) + " )");
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            SaveAnswers();
            Renlabex.Reports.Layout.PrintPreviewDialog preview = new Renlabex.Reports.Layout.PrintPreviewDialog();
            preview.Document = new StatisticalReport(year.Text.Trim());
            preview.ShowDialog();
        }
    }
}
