/*
 * Builds a printed statistical return for one year. The constructor loads that year's answers from
 * tblStatisticsQuestions, then lays out a fixed list of questions from top to bottom. Each AddRow
 * call places a section at the running y position holding a bold question code, the question text
 * and a right-aligned answer, then moves y down one row. The constructor adds extra gaps between
 * groups. Answers are found by question code through a row filter on the loaded table's default
 * view, and a code with no row shows 0.
 */
namespace Renlabex.Omega.Accounts.Reports
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Renlabex.Omega.Core;
    using Renlabex.Omega.Controls;
    using Renlabex.Reports.Layout;
    using Renlabex.Reports.Layout.Objects;

    public class StatisticalReport : OmegaReportDocument
    {
        private DataTable statData;

        public StatisticalReport(string Year)
        {
            // The year is embedded as a quoted literal with its single quotes doubled, and a null
            // Year is treated as an empty string.
            statData = Managers.DataManager.Query("SELECT * FROM tblStatisticsQuestions WHERE question_year = '" + (Year ?? "").Replace("'", "''") + "'");

            this.Title = "Statistical Return for Year " + Year;
            
            // Leave space for header
            this.ReportPages[0].Detail.Y = 130;

            // Passing true moves the answer 55 units to the right, to x = 605 instead of x = 550.
            AddRow("G01", "All families under the pastoral care of the Congregation", true);
            y += extraSpace;
            AddRow("G02", "Persons of all ages included in G01", true);
            y += extraSpace;

            // An empty code makes a heading row, whose answer cell is left blank rather than
            // looked up.
            AddRow("", "Persons included in G02 who are aged");
            AddRow("G03", " - Under 18");
            AddRow("G04", " - 19 to 64");
            AddRow("G05", " - Over 65");
            AddRow("G06", "Total", true);
            y+= extraSpace;

            AddRow("G07", "Families who contribute to Freewill Offering.", true);
            y += extraSpace;

            AddRow("", "Average attendance at Sunday Worship.");
            AddRow("G08", " - Morning", true);
            AddRow("G09", " - Evening", true);
            y += extraSpace;

            AddRow("", "Baptism");
            AddRow("G10", " - Infants");
            AddRow("G11", " - Adults");
            AddRow("G12", "Total", true);
            y += extraSpace;

            AddRow("", "Persons admitted to the Lord’s Table for the first time.");
            AddRow("G13", " - Under 18");
            AddRow("G14", " - Over 18");
            // This total has no code, so no answer is printed beside it.
            AddRow("", "Total", true);
            y += extraSpace;

            AddRow("G15", "Persons on the Communion Roll.", true);
            y += extraSpace;

            AddRow("G16", "Has the communion Roll been updated in the last 3 years", true);
            y += extraSpace;

            // Long questions continue on following rows that have empty codes, so only the first
            // row shows an answer.
            AddRow("G17", "Persons on the Communion Roll who have attended at least", true);
            AddRow("", "one Communion during the year.");
            y += extraSpace;

            AddRow("", "Ruling Elders in Kirk Session.");
            AddRow("G18", " - Men");
            AddRow("G19", " - Women");
            AddRow("G20", "Total", true);
            y+= extraSpace;

            AddRow("G21", "Number on Rolls of Sunday Schools and Bible Classes under control", true);
            AddRow("", "of Kirk Session.");
            y+= extraSpace;

            AddRow("G22", "For Former Church Extension Charges 1 to 15 years from beingfully ", true);
            AddRow("", "constituted (Code para. 234).Number of families subscribing at least");
            AddRow("", "£5 to Congregational funds during the year.");
            y += extraSpace;

            AddRow("", "How many staff do you employ in the following categories");
            AddRow("G23", " - Organist");
            AddRow("G24", " - Cleaner / Caretaker");
            AddRow("G25", " - Administrator");
            AddRow("G26", " - Pastoral Worker");
            AddRow("G27", " - Youth / Family Worker");
            AddRow("G28", " - Musical Director");
            AddRow("G29", " - Other (please specify)");
            AddRow("G30", "Total", true);
            y += extraSpace;

            AddRow("G31", "Has your congregation completed and sent to the General", true);
            AddRow("", "Secretary's Office in Church House, the form of Commission");
            AddRow("", "for your Representative Elder to the General Assembly next June?");
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these layout values are already
        /// set when the constructor calls AddRow. y is the running vertical offset in the detail
        /// section and grows by questionHeight + 1 = 16 for each row.
        /// </summary>
        private float y = 0;
        private float numX = 60;
        private float quesX = 100;
        private float ansX = 550;
        private float numberWidth = 38;
        private float questionWidth = 400;
        private float answerWidth = 45;
        private float extraSpace = 10;
        private float questionHeight = 15;

        Font boldFont = new Font("Tahoma", 8.7f, FontStyle.Bold);
        Font regularFont = new Font("Tahoma", 8.7f);

        private void AddRow(string qNumber, string question)
        {
            this.AddRow(qNumber, question, false);
        }

        /// <summary>
        /// Each row is its own section added to the page's detail objects at the current y. The
        /// child labels use Y = 0, so their vertical position comes from the section.
        /// </summary>
        private void AddRow(string qNumber, string question, bool indent)
        {
            SectionObject subReport = new SectionObject(ReportPages[0], SectionType.ReportHeader);

            subReport.X = 0;
            subReport.Y = y;
            subReport.Height = questionHeight;

            ReportPages[0].Detail.Objects.Add(subReport);

            // Q Number
            LabelObject qNumberObj = new LabelObject();
            qNumberObj.Font = this.boldFont;
            qNumberObj.Text = qNumber;
            qNumberObj.X = numX;
            qNumberObj.Y = 0;
            qNumberObj.Width = numberWidth;
            subReport.Objects.Add(qNumberObj);

            // Question
            LabelObject questionObj = new LabelObject();
            questionObj.Font = this.regularFont;
            questionObj.Text = question;
            questionObj.X = quesX;
            questionObj.Y = 0;
            questionObj.Width = questionWidth;
            subReport.Objects.Add(questionObj);

            // Get Answer
            LabelObject answerObj = new LabelObject();
            answerObj.Font = this.regularFont;

            // Only rows with a code query the table, so empty codes get a blank answer instead of
            // the "0" fallback.
            if(string.IsNullOrEmpty(qNumber) == false)
                answerObj.Text = ReturnAnswer(qNumber);
            else
                answerObj.Text = "";
            if(indent == true)
                answerObj.X = ansX + 55;
            else
                answerObj.X = ansX;
            answerObj.Y = 0;
            answerObj.Width = answerWidth;
            answerObj.HorizontalAlignment = StringAlignment.Far;            
            subReport.Objects.Add(answerObj);

            // One extra unit separates the rows; for example, starting at y = 0, three rows
            // without gaps leave y at 48.
            y += questionHeight + 1;
        }

        private string ReturnAnswer(string question)
        {
            if(string.IsNullOrEmpty(question))
                return "";

            // The filter on the shared view is replaced on each lookup, so the view always
            // reflects the last code requested.
            statData.DefaultView.RowFilter = "question_code = '" + question + "'";

            // If a code has several rows, the first one in the view is used; a code with no row
            // yields "0" rather than an empty cell.
            if(statData.DefaultView.Count > 0)
            {
                return statData.DefaultView[0]["question_answer"].ToString();
            }
            else
                return "0";
        }
    }
}
