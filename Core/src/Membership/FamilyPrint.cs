/*
 * Builds a family report from two queries and either previews it as a printed list or sends it to
 * a Word mail merge. GetFamilies and GetIndividuals each fetch rows, filtered by the district and
 * non-member settings and then physically reordered. GetIndividuals attaches each person to a
 * household through relation rows. cmdOK_Click picks the output from the Layout tab radio buttons.
 * The letter path depends on CheckTemplate having first written the chosen template to a temp file
 * and stored its path in the template field, which ProduceFamilyLetter then reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.DataSelections;
using Renlabex.Omega.Reports;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Output;

namespace Renlabex.Omega.Membership {
	using static Renlabex.Omega.Core.Managers;
    public partial class FamilyPrint : OmegaBaseForm {

        /// <summary>
        /// Print Out is the default layout, so the letter panel starts hidden. A failure while
        /// loading district lists is swallowed, so the form still opens with those controls left as
        /// they are.
        /// </summary>
        public FamilyPrint() {
            InitializeComponent();
            rbPrintOut.Checked = true;
            try { districtFilter1.LoadDistricts(); } catch (Exception) { }
            try { reportOrder1.LoadDistricts(); } catch (Exception) { }
            LoadTemplates();
        }

        /// <summary>
        /// Rebinds the template combo to a new one-column table; it is called again after templates
        /// are configured so the list reflects any changes.
        /// </summary>
        private void LoadTemplates() {
            string[] list =
                ServerCommunication.GetDocumentTemplates("Membership");

            DataTable dt = new DataTable();
            dt.Columns.Add("Name");

            // The first row is a placeholder that CheckTemplate rejects, so the list is never
            // empty and nothing is chosen by default.
            DataRow row = dt.NewRow();
            row[0] = "Please Select";
            dt.Rows.Add(row);
            foreach (string s in list) {
                row = dt.NewRow();
                // Only the bare name is shown and stored; CheckTemplate later rebuilds the server
                // path by adding the folder and ".dot". For example "Membership\Welcome.dot"
                // becomes "Welcome" and is requested again as "Membership\Welcome.dot".
                row[0] = System.IO.Path.GetFileNameWithoutExtension(s);
                dt.Rows.Add(row);
            }

            cmbTemplates.DisplayMember = "Name";
            cmbTemplates.ValueMember = "Name";

            cmbTemplates.DataSource = dt;
        }

        /// <summary>
        /// Temp-file path of the downloaded template, set by CheckTemplate and passed to the mail
        /// merge; it stays empty until a template has been checked successfully.
        /// </summary>
        string template = "";

        /// <summary>
        /// Validates the selection in three stages (placeholder, download, file present on disk),
        /// alerting the user and returning false at the first failure.
        /// </summary>
        private bool CheckTemplate() {
            if (cmbTemplates.SelectedValue.ToString() == "Please Select") {
                Prompt.Alert(
                    "Sorry you must select a template from the list of Membership letter templates.",
                    "Select Template"
                );
                return false;
            }


            try {
                SerialFile sf =
                    ServerCommunication.GetDocumentTemplate("Membership\\" +
                                                            cmbTemplates.SelectedValue.ToString() +
                                                            ".dot");
                // Copies the server template to a local temp file, because the mail merge is given
                // a file path rather than the template data.
                template = sf.WriteToTempFile();
            } catch (Exception) {
                Prompt.Alert(
                    "Sorry, the template could not be loaded. Possibly the template is open in another program.",
                    "Template Failed"
                );
                return false;
            }

            if (!System.IO.File.Exists(template)) {
                Prompt.Alert(
                    "Sorry the template does not exist or cannot be opened!",
                    "Template");
                return false;
            }

            return true;
        }
        /// <summary>
        /// The letter branch runs only when CheckTemplate succeeds, so ProduceFamilyLetter never
        /// runs with a stale or empty template path from this handler.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e) {
            if (rbPrintOut.Checked) {
                ProduceFamilyList();
            } else if (rbLetter.Checked) {
                if (!CheckTemplate()) return;
                ProduceFamilyLetter();
            }
        }

        /// <summary>
        /// Hands Word a two-table data set so the merge can walk from each family to its members.
        /// </summary>
        private void ProduceFamilyLetter() {
            DataTable families = GetFamilies();
            // The tables are copied before being renamed and added, so the new DataSet owns tables
            // whose names the merge and the relation can rely on.
            DataTable fam = families.Copy();
            fam.TableName = "Families";
            DataTable members = GetIndividuals();
            DataTable mem = members.Copy();
            mem.TableName = "Individuals";

            DataSet ds = new DataSet();

            ds.Tables.Add(fam);
            ds.Tables.Add(mem);

            // Links Families.RecordNumber to Individuals.FamilyID under the name "Individuals".
            // Passing false creates no constraints, so member rows whose FamilyID matches no
            // family row do not raise an error.
            ds.Relations.Add("Individuals",fam.Columns["RecordNumber"],mem.Columns["FamilyID"],false);

            var mailMerger = new WordAutomatron(
                template, "",
                ds);

            try {

                // A cancelled merge is treated as a normal exit; any other exception is allowed to
                // propagate.
                mailMerger.Process();
            } catch (WordMergeCancelledException) {
                //user cancelled, so do nothing...
            }
        }
        /// <summary>
        /// Flattens families into member rows, so the report needs one table grouped by FamilyID
        /// instead of two related tables.
        /// </summary>
        private void ProduceFamilyList() {
            DataTable families = GetFamilies();
            DataTable fam = families.Copy();
            fam.TableName = "Families";
            DataTable members = GetIndividuals();
            DataTable mem = members.Copy();
            mem.TableName = "Individuals";
            // The family phone is renamed so that copying family columns onto member rows does not
            // overwrite each person's own PhoneNumber.
            fam.Columns["PhoneNumber"].ColumnName = "FamilyPhoneNumber";

            // Adds to the member table any family column it lacks, such as HouseholdName and
            // AddressString, keeping the family column's data type.
            foreach (DataColumn c in fam.Columns) {
                if (!mem.Columns.Contains(c.ColumnName)) mem.Columns.Add(c.ColumnName, c.DataType);
            }


            // For each family, members whose FamilyID equals the family RecordNumber get every
            // family column value copied in. Columns present in both tables, such as D1 to D3 and
            // RecordNumber, are overwritten with the family's values.
            foreach (DataRow fd in fam.Rows) {
                mem.DefaultView.RowFilter = " FamilyID = " + fd["RecordNumber"].ToString();
                foreach (DataRowView md in mem.DefaultView) {
                    foreach (DataColumn c in fam.Columns) {
                        md[c.ColumnName] = fd[c.ColumnName];
                    }
                }
            }

            DataSet ds = new DataSet();

            ds.Tables.Add(mem);

            ReportDocument report = new ReportDocument();
            ReportPage page = new ReportPage();

            // Positions are absolute layout units. Detail starts at 100, below the header objects,
            // which end around the rule drawn at Y 90.
            page.Detail.Y = 100;
            page.PageFooter.Height = 80;

            LabelObject title = new LabelObject();
            title.Text = "Family List";
            title.X = 45;
            title.Y = 60;
            title.Width = 500;
            title.Height = 25;
            title.FontSize = 14;
            page.PageHeader.Objects.Add(title);

            // The second header line shows the "RegTo" database setting; when that setting is not
            // found it falls back to an empty string.
            title = new LabelObject();
            title.Text =
                SettingManager.ReturnDbSetting("RegTo", "").ToString();
            title.X = 45;
            title.Y = 65;
            title.Width = 500;
            title.Height = 30;
            title.FontSize = 11;
            page.PageHeader.Objects.Add(title);

            PageNumberObject pageNumber = new PageNumberObject();
            pageNumber.X = 560;
            pageNumber.Y = 60;
            page.PageHeader.Objects.Add(pageNumber);

            LabelObject printDate = new LabelObject();
            printDate.X = 560;
            printDate.Y = 80;
            printDate.Width = 200;
            printDate.FontSize = 9;
            printDate.Text = "Printed: " + DateTime.Now.ToString();
            page.PageHeader.Objects.Add(printDate);

            LineObject mainLine = new LineObject();
            mainLine.X = 45;
            // The rule spans the page width less 80, so with its X of 45 it ends 35 units short of
            // the right edge.
            mainLine.Width = page.PageSize.Width - 80;
            mainLine.Y = 90;
            mainLine.Height = 0;
            page.PageHeader.Objects.Add(mainLine);

            // Groups the Individuals rows by FamilyID, so the rows must already be sorted with
            // each family's members together. KeepTogether keeps a family's block from being split
            // across pages.
            GroupObject group = new GroupObject(page);
            group.X = 45;
            group.Y = 20;
            group.GroupTable = "Individuals";
            group.GroupField = "FamilyID";
            page.Detail.Objects.Add(group);

            group.KeepTogether = true;

            // The group header prints once per family. Its fields read values that were copied
            // onto the member rows, so the first member row of each group supplies the household
            // name, address and phone.
            SectionObject groupHeader = 
                new SectionObject(page, SectionType.GroupHeader);
            groupHeader.X = 45;
            groupHeader.Y = 25;
            groupHeader.Width = page.PageSize.Width - 80;
            groupHeader.TopPadding = 15f;
            group.Objects.Add(groupHeader);

            FieldObject nameField = new FieldObject();
            nameField.X = 45;
            nameField.Y = 0;
            nameField.Width = 190;
            nameField.TableName = "Individuals";
            nameField.FieldName = "HouseholdName";
            nameField.FontSize = 11;
            groupHeader.Objects.Add(nameField);

            FieldObject streetField = new FieldObject();
            streetField.X = 235;
            streetField.Y = 0;
            streetField.Width = 365;
            streetField.TableName = "Individuals";
            streetField.FieldName = "AddressString";
            streetField.FontSize = 9;
            groupHeader.Objects.Add(streetField);

            // At X 610 with width 100, the phone column ends at 710 on the header line.
            FieldObject phoneField = new FieldObject();
            phoneField.X = 610;
            phoneField.Y = 0;
            phoneField.Width = 100;
            phoneField.TableName = "Individuals";
            phoneField.FieldName = "FamilyPhoneNumber";
            phoneField.FontSize = 9;
            groupHeader.Objects.Add(phoneField);

            // Lists the members of each group; the column headings repeat for every group because
            // ShowColumnsEveryTime is set.
            ListObject list = new ListObject();
            list.X = 45;
            list.Y = 35;
            list.Width = page.PageSize.Width;
            list.TableName = "Individuals";
            list.ShowColumnsEveryTime = true;
            list.ShowColumnHeadings = true;
            group.Objects.Add(list);

            Column column = new Column(list);
            column.Text = "Title";
            column.FieldName = "Title";
            column.TableName = "Individuals";
            column.ColumnWidth = 45;
            column.FontStyle = FontStyle.Bold;
            list.AddColumn(column);

            column = new Column(list);
            column.Text = "Forename";
            column.FieldName = "Forename";
            column.TableName = "Individuals";
            column.ColumnWidth = 115;
            column.FontStyle = FontStyle.Bold;
            list.AddColumn(column);

            column = new Column(list);
            column.Text = "Surname";
            column.FieldName = "Surname";
            column.TableName = "Individuals";
            column.ColumnWidth = 115;
            column.FontStyle = FontStyle.Bold;
            list.AddColumn(column);

            column = new Column(list);
            column.Text = "DOB";
            column.FieldName = "DOB";
            column.TableName = "Individuals";
            column.ColumnWidth = 125;
            column.FontStyle = FontStyle.Bold;
            list.AddColumn(column);

            column = new Column(list);
            column.Text = "MobilePhone";
            column.FieldName = "MobilePhone";
            column.TableName = "Individuals";
            column.ColumnWidth = 125;
            column.FontStyle = FontStyle.Bold;
            list.AddColumn(column);


            // The data set is attached to the page rather than the report, and the page is then
            // added as the report's only page.
            page.ReportData = ds;

            report.ReportPages.Add(page);


            Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            dialog.Document = report;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Queries households with the district and non-member settings, then returns the
        /// Households table reordered in place to match the Order tab.
        /// </summary>
        private DataTable GetFamilies() {
            string dis = districtFilter1.District;
            int distno = 0;
            string disFrom = districtFilter1.DistrictFrom;
            string disTo = districtFilter1.DistrictTo;

            Households family = new Households();
            family.ShowNonMembers = chkNonMembers.Checked;
            family.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;
            int.TryParse(dis, out distno);
            family.DistrictNumber = dis;
            family.DistrictFrom = disFrom;
            family.DistrictTo = disTo;
            List<Field> claims = new List<Field>();

            // The column set is fixed. ProduceFamilyList relies on HouseholdName, AddressString,
            // RecordNumber and PhoneNumber being present here.
            claims.Add(family.FieldByName("D1"));
            claims.Add(family.FieldByName("DistrictContact1"));
            claims.Add(family.FieldByName("D2"));
            claims.Add(family.FieldByName("DistrictContact2"));
            claims.Add(family.FieldByName("D3"));
            claims.Add(family.FieldByName("DistrictContact3"));
            claims.Add(family.FieldByName("HouseholdName"));
            claims.Add(family.FieldByName("RecordName"));
            claims.Add(family.FieldByName("Address1"));
            claims.Add(family.FieldByName("Address2"));
            claims.Add(family.FieldByName("StreetName"));
            claims.Add(family.FieldByName("Town"));
            claims.Add(family.FieldByName("County"));
            claims.Add(family.FieldByName("Postcode"));
            claims.Add(family.FieldByName("AddressString"));
            claims.Add(family.FieldByName("RecordNumber"));
            claims.Add(family.FieldByName("PhoneNumber"));

            DataSet dsfamily = family.QueryData(claims);

            //just to make things easy....
            DataTable table = dsfamily.Tables["Households"];

            DataView dv = table.DefaultView;
            // Builds a filter on the district column chosen by the selected district number; for
            // district "2", from "10" and to "20" it reads "(D2 >= 10 AND D2 <= 20) OR D2 is
            // null".
            dv.RowFilter = "(" + "D" + dis + " >= " + disFrom + " AND " + "D" + dis + " <= " + disTo +
                           ") OR " + "D" + dis + " is null";
            reportOrder1.NameField = "RecordName";
            string order = reportOrder1.Order();
            // Translates the Order tab's choice into a DataView sort expression; for district 2
            // and "District_Surname" it gives "D2, RecordName". Any unrecognised value falls back
            // to sorting by RecordName.
            switch (order) {
                case "Address":
                    order = "StreetName";
                    break;
                case "Surname":
                    order = "RecordName";
                    break;
                case "District_Surname":
                    order = "D" + dis + ", RecordName";
                    break;
                case "District_Address":
                    order = order = "D" + dis + ", StreetName";
                    break;
                default:
                    order = "RecordName";
                    break;
            }

            // Sorts a copy, then clears the original and re-imports the rows in view order, so the
            // returned table's row order itself is sorted and not only its view.
            DataTable clone = table.Copy();
            clone.DefaultView.ApplyDefaultSort = false;
            clone.DefaultView.Sort = order;
            table.Rows.Clear();
            foreach (DataRowView row in clone.DefaultView) {
                table.ImportRow(row.Row);
            }

            return table;
        }
        /// <summary>
        /// Queries member records, adds FamilyID and MemberOrder from relation rows, and returns
        /// them reordered by RecordSort.
        /// </summary>
        private DataTable GetIndividuals() {
            Members people = new Members();
            people.ShowNonMembers = chkNonMembers.Checked;
            people.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;
            string dis = districtFilter1.District;
            int distno = 0;
            string disFrom = districtFilter1.DistrictFrom;
            string disTo = districtFilter1.DistrictTo;
            int.TryParse(dis, out distno);
            people.DistrictNumber = distno;

            List<Field> claims = new List<Field>();

            claims.Add(people.FieldByName("D1"));
            claims.Add(people.FieldByName("DistrictContact1"));
            claims.Add(people.FieldByName("D2"));
            claims.Add(people.FieldByName("DistrictContact2"));
            claims.Add(people.FieldByName("D3"));
            claims.Add(people.FieldByName("DistrictContact3"));
            claims.Add(people.FieldByName("Title"));
            claims.Add(people.FieldByName("Forename"));
            claims.Add(people.FieldByName("MiddleNames"));
            claims.Add(people.FieldByName("Surname"));
            claims.Add(people.FieldByName("Initials"));
            claims.Add(people.FieldByName("DOB"));
            claims.Add(people.FieldByName("PhoneNumber"));
            claims.Add(people.FieldByName("MobilePhone"));
            claims.Add(people.FieldByName("Email"));
            claims.Add(people.FieldByName("RecordNumber"));
            claims.Add(people.FieldByName("EnvelopeNumber"));
            claims.Add(people.FieldByName("RecordSort"));

            DataSet dsPeople = people.QueryData(claims);

            //just to make things easy....
            DataTable table = dsPeople.Tables["Records"];

            // These two columns do not come from the query and are filled from tblRelData below;
            // they are typed int, so the string values written into them are converted on
            // assignment.
            table.Columns.Add("FamilyID", typeof(int));
            table.Columns.Add("MemberOrder", typeof(int));

            string sql =
                "SELECT * FROM tblRelData where rel_id = 3 ORDER BY rel_index";
            // The relation rows come back ordered by rel_index, so when a person has several
            // matching rows, index 0 of the filtered view is the one with the lowest rel_index.
            DataTable dtAffils = DataManager.Query(sql);
            Dictionary<string, string> homeAffils = new Dictionary<string, string>();


            foreach (DataRow row in dtAffils.Rows) {
                if (!homeAffils.ContainsKey(row["rel_data_a"].ToString()))
                    homeAffils.Add(row["rel_data_a"].ToString(), row["rel_data_b"].ToString());
            }


            foreach (DataRow member in table.Rows) {
                // Matches the person's RecordNumber against rel_data_a; rel_data_b of the first
                // match becomes the FamilyID, which links members to household RecordNumbers in
                // both output paths.
                dtAffils.DefaultView.RowFilter = " rel_data_a = " + member["RecordNumber"].ToString();
                if (dtAffils.DefaultView.Count > 0) {
                    member["FamilyID"] = dtAffils.DefaultView[0]["rel_data_b"].ToString();
                    int memberOrder = 0;
                    // MemberOrder is one-based: a rel_index of 0 gives 1, and a value that does
                    // not parse also gives 1.
                    int.TryParse(dtAffils.DefaultView[0]["rel_index"].ToString(), out memberOrder);
                    member["MemberOrder"] = memberOrder + 1;
                } else {
                    // A person with no relation row keeps a null FamilyID, and an alert is shown
                    // for each such person.
                    Prompt.Alert("person not in reldat", "Not in relData");
                }
            }


            // Same in-place reorder as in GetFamilies, here by RecordSort.
            DataTable clone = table.Copy();
            clone.DefaultView.ApplyDefaultSort = false;
            clone.DefaultView.Sort = "RecordSort";
            table.Rows.Clear();
            foreach (DataRowView row in clone.DefaultView) {
                table.ImportRow(row.Row);
            }

            return table;
        }

        /// <summary>
        /// Shows the template controls only while Letter is chosen; the event also fires when
        /// Letter becomes unchecked, which hides them again.
        /// </summary>
        private void rbLetter_CheckedChanged(object sender, EventArgs e) {
            if (rbLetter.Checked) pnlLetter.Visible = true;
            else pnlLetter.Visible = false;
        }

        /// <summary>
        /// Runs the template editor modally, then reloads the list so added or renamed templates
        /// can be selected straight away.
        /// </summary>
        private void cmdConfiure_Click(object sender, EventArgs e) {
            frmWordTemplates fwt = new frmWordTemplates();
            fwt.ShowDialog();
            LoadTemplates();
        }

    }
}
