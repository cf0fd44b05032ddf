/*
 * Lets a user pick an envelope number from tblCRN and allocate it to a record, either at once or
 * as a delayed change. The constructor binds the envelope grid and loads every envelope. A caller
 * then passes the record, joint-envelope flag and related ids through LoadInfo, which stores them
 * in fields that Save reads back. For a joint envelope a principal taxpayer is chosen from the
 * record and spouse, and changing that choice warns when no gift aid declaration is recorded. Save
 * returns true only after one of its two write paths has completed.
 */
using System;
using System.ComponentModel;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.IncomeRecording.Controls
{
    public class AllocateEnvelope : System.Windows.Forms.UserControl
    {
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private Renlabex.Controls.RenlabexGrid lstEnvelopes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlTaxPayer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbTaxPayer;
        private System.Windows.Forms.Label label4;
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

        /// <summary>
        /// Builds the layout; the taxpayer panel starts hidden and the combo's SelectedValueChanged
        /// event is wired to the declaration check handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Renlabex.Omega.IncomeRecording.Controls.AllocateEnvelope));
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.pnlTaxPayer = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTaxPayer = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lstEnvelopes = new Renlabex.Controls.RenlabexGrid();
            this.groupBoxArea1.SuspendLayout();
            this.pnlTaxPayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.pnlTaxPayer);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.lstEnvelopes);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(3, 3);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(391, 253);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Choose envelope to allocate";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // pnlTaxPayer
            // 
            this.pnlTaxPayer.Controls.Add(this.label5);
            this.pnlTaxPayer.Controls.Add(this.cmbTaxPayer);
            this.pnlTaxPayer.Controls.Add(this.label4);
            this.pnlTaxPayer.Location = new System.Drawing.Point(159, 80);
            this.pnlTaxPayer.Name = "pnlTaxPayer";
            this.pnlTaxPayer.Size = new System.Drawing.Size(228, 148);
            this.pnlTaxPayer.TabIndex = 3;
            this.pnlTaxPayer.Visible = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(223, 49);
            this.label5.TabIndex = 2;
            this.label5.Text = "Please note: the person you select as the taxpayer does not need to be gift aided" +
                " - the purpose of this is to specify who the tax payer will be as and when gift " +
                "aid is claimed on their contributions.";
            // 
            // cmbTaxPayer
            // 
            this.cmbTaxPayer.FormattingEnabled = true;
            this.cmbTaxPayer.Location = new System.Drawing.Point(3, 56);
            this.cmbTaxPayer.Name = "cmbTaxPayer";
            this.cmbTaxPayer.Size = new System.Drawing.Size(134, 21);
            this.cmbTaxPayer.TabIndex = 1;
            this.cmbTaxPayer.SelectedValueChanged += new System.EventHandler(this.cmbTaxPayer_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(1, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(224, 43);
            this.label4.TabIndex = 0;
            this.label4.Text = "As you are allocating a joint envelope, please select who the principal tax paye" +
                "r of this envelope is, for gift aid purposes";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(159, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(231, 32);
            this.label3.TabIndex = 2;
            this.label3.Text = "Choose an envelope from the list opposite to allocate to this record";
            // 
            // lstEnvelopes
            // 
            this.lstEnvelopes.BackColor = System.Drawing.Color.White;
            this.lstEnvelopes.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstEnvelopes.BorderWidth = 1;
            this.lstEnvelopes.DefaultColumnWidth = 100;
            this.lstEnvelopes.DefaultRowHeight = 18;
            this.lstEnvelopes.EmptyMessage = "";
            this.lstEnvelopes.FireEvents = true;
            this.lstEnvelopes.GridBehaviour = null;
            this.lstEnvelopes.HeadingHeight = 18;
            this.lstEnvelopes.Location = new System.Drawing.Point(14, 31);
            this.lstEnvelopes.Name = "lstEnvelopes";
            this.lstEnvelopes.PrintColumnWidths = "";
            this.lstEnvelopes.PrintLandscape = false;
            this.lstEnvelopes.PrintTitle = "Untitled";
            this.lstEnvelopes.SelectedIndex = -1;
            this.lstEnvelopes.SelectedValue = null;
            this.lstEnvelopes.Size = new System.Drawing.Size(138, 200);
            this.lstEnvelopes.SortColumn = null;
            this.lstEnvelopes.SortDirection = true;
            this.lstEnvelopes.TabIndex = 0;
            this.lstEnvelopes.VScrollPosition = 0;
            // 
            // AllocateEnvelope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxArea1);
            this.Name = "AllocateEnvelope";
            this.Size = new System.Drawing.Size(397, 259);
            this.groupBoxArea1.ResumeLayout(false);
            this.pnlTaxPayer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Copied in by LoadInfo and read by Save; the spouse and marriage ids are replaced only
        /// when a joint envelope is loaded and are used only when jointEnv is true.
        /// </summary>
        string marriageID = "";
        bool jointEnv = false;
        string spouseID = "";
        string recordID = "";

        public AllocateEnvelope()
        {
            InitializeComponent();

            // Without a database connection the constructor stops here, leaving the grid without
            // columns or data.
            if (!Managers.Connected) return;
            // set up the crn allocation grid
            pnlTaxPayer.Visible = false;
            // Column keys match the crn and crn_in_use names selected by LoadEnvelopes; In Use is
            // shown as a checkbox.
            this.lstEnvelopes.Columns.NewColumn("crn", "Envelope");
            this.lstEnvelopes.Columns.NewColumn("crn_in_use", "In Use", RenlabexGridCellBehaviourType.CheckBox);
            this.lstEnvelopes.ColumnWidths = "100%,55";
            this.lstEnvelopes.DataControl = new RenlabexGridDataControlDataTable(lstEnvelopes);

            //activate load envelopes
            LoadEnvelopes();
        }

        // renders a value as a numeric SQL literal, or null when it is not a number
        private static string SqlNumber(object value)
        {
            // Parses with the invariant culture and Number style, which allows a sign, thousands
            // separators and a decimal point: 1,234.5 becomes 1234.5. Text such as abc, or a null
            // value, becomes the SQL keyword null, so a WHERE comparison with it matches no row.
            decimal number;
            if (value != null && decimal.TryParse(value.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "null";
        }

        public void LoadInfo(string recordID, bool jointEnv, string spouseID, string marriageID)
        {
            this.recordID = recordID;
            if (jointEnv)
            {
                pnlTaxPayer.Visible = true;
                this.jointEnv = jointEnv;
                this.spouseID = spouseID;
                this.marriageID = marriageID;
                // Without a marriage id the taxpayer list is never filled. The panel is still
                // shown, and Save then refuses the joint envelope as no taxpayer can be chosen.
                if (marriageID != "")
                {
                    // Only the record and its spouse are offered as principal taxpayer; the combo
                    // stores record_id as its value and shows record_name.
                    DataTable taxPayerTable = Managers.DataManager.Query("SELECT record_id, record_name FROM tblRecord WHERE record_id = " + SqlNumber(recordID) + " OR record_id = " + SqlNumber(spouseID));
                    this.cmbTaxPayer.ValueMember = "record_id";
                    this.cmbTaxPayer.DisplayMember = "record_name";
                    this.cmbTaxPayer.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable(taxPayerTable);
                }
            }
            else
            {
                this.jointEnv = jointEnv;
                pnlTaxPayer.Visible = false;
            }
            
            
        }

        public void LoadEnvelopes()
        {
            // Every envelope is listed in crn order, including those already in use, so Save
            // checks and asks before reallocating one.
            DataTable envelopeTable = Managers.DataManager.Query("SELECT crn, crn_in_use FROM tblCRN ORDER BY crn");
            //bind the grid to the list of attributes
            lstEnvelopes.DataSource = envelopeTable;
        }

        // save
        public bool Save()
        {
            //update CRN number in custom box
            //check for data entry 
            if (lstEnvelopes.SelectedIndex == -1)
            {
                MessageBox.Show("Please select an envelope to allocate.", "Allocate Envelope", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
           
            //check to see if this envelope is in use or not, and if so deactivate it
            bool inUse = false;
            // The in-use flag is read fresh from the database rather than from the grid;
            // bool.TryParse accepts only True or False text, and any other text leaves inUse
            // false.
            string tempInUse = Managers.DataManager.ReturnValue("SELECT crn_in_use FROM tblCRN WHERE crn = " + SqlNumber(lstEnvelopes.SelectedRow.Value)).ToString();
            bool.TryParse(tempInUse, out inUse);
             if (inUse)
             {
                 if (Prompt.YesNo("This envelope is already in use. Would you like to reallocate it?", "Allocate Envelope") == DialogResult.No) return false;
             }
             //assume now that the envelope is not in use

            // ask user to make it a future change - either immediately change, or during the next resetup of envelopes
            DialogResult response = MessageBox.Show("Would you like to make this change immediately? Choosing No allows you to start reallocating envelopes for a time in the future.", "Allocate Envelope", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel leaves everything unchanged; Yes writes the allocation now, and No records it
            // in the delayed columns.
            if (response == DialogResult.Cancel) return false;

            //show a mesage that this envelope is changed successfully
            if (response == DialogResult.Yes)
            {
              
                // A null value or the placeholder text counts as no taxpayer chosen.
                if (jointEnv && (cmbTaxPayer.SelectedValue == null || cmbTaxPayer.Text.ToString() == " - Please Select - "))
                {
                    MessageBox.Show("Please select the principal taxpayer for this joint envelope", "Principal Taxpayer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // release any envelope this record already has
                 Managers.DataManager.Execute("UPDATE tblCRN " +
                    "SET record_id = null, gift_id = null, crn_in_use = 0, record_id_display = null " +
                    "WHERE record_id = " + SqlNumber(recordID));
                // The previous envelopes are released only after the taxpayer check above has
                // passed.
                if (jointEnv)
                    Managers.DataManager.Execute("UPDATE tblCRN " +
                       "SET record_id = null, gift_id = null, crn_in_use = 0, record_id_display = null " +
                       "WHERE record_id = " + SqlNumber(spouseID) + " OR record_id = " + SqlNumber(marriageID));
                
                // now allocate the envelope they select to the record on screen
                // - update the db field itself
                Table table = Managers.RelationshipManager.Tables["tblCRN"];
                // Selects the chosen envelope's row as CurrentRow; the edits below are persisted
                // by table.Save.
                table.Query("crn = " + SqlNumber(lstEnvelopes.SelectedRow[0].Value));

                //not previously allocated envelop, so in use now becomes true
                table.CurrentRow["crn_in_use"] = 1;

                //decide which table and which records will match with it
                if (jointEnv)
                    {
                        // For a joint envelope the holder and name ids point at the marriage id,
                        // while gift_id holds the chosen taxpayer.
                        table.CurrentRow["record_id"] = this.marriageID; 
                        table.CurrentRow["gift_id"] = cmbTaxPayer.SelectedValue; 
                        table.CurrentRow["name_id"] = this.marriageID;
                    }
                else
                {
                    // For a single record all three ids are the record's own id.
                    table.CurrentRow["record_id"] = this.recordID;
                    table.CurrentRow["gift_id"] = recordID;
                    table.CurrentRow["name_id"] = recordID;
                }

                table.Save();

                // - update the fixed envelope field on the environment form
                string updateText = "UPDATE tblRecord SET record_crn = " + SqlNumber(lstEnvelopes.SelectedRow[0].Value) + " WHERE record_id = " + SqlNumber(recordID);
                // For a joint envelope the same crn is written to the record, the marriage record
                // and the spouse, so all three show the envelope number.
                if (jointEnv)
                    updateText += " OR record_id = " + SqlNumber(marriageID) + " OR record_id = " + SqlNumber(spouseID);

                Managers.DataManager.Execute(updateText);
                MessageBox.Show("Envelope allocated successfully!", "Allocate Envelope", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               
            }
            
            //reallocate envelpe at a future date
            if (response == DialogResult.No)
            {
                if (lstEnvelopes.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select an envelope to allocate.", "Allocate Envelope", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                //allocate CRN for future in tblCRN
                Table table = Managers.RelationshipManager.Tables["tblCRN"];
                table.Query("crn = " + SqlNumber(lstEnvelopes.SelectedRow[0].Value));
                // This path writes only the delayed columns; crn_in_use, the current holder, any
                // envelope the record already has and tblRecord are not changed here.
                if (jointEnv)
                {
                    if (cmbTaxPayer.SelectedValue == null || cmbTaxPayer.Text.ToString() == " - Please Select - ")
                    {
                        MessageBox.Show("Please select the principal taxpayer for this joint envelope", "Allocate Envelope", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // Same id pairing as the immediate path: the marriage id as holder and the
                    // chosen taxpayer for gift aid, otherwise the record id for both.
                    table.CurrentRow["record_id_delayed"] = this.marriageID;
                    table.CurrentRow["gift_id_delayed"] = cmbTaxPayer.SelectedValue; 
                }
                else
                {
                    table.CurrentRow["record_id_delayed"] = this.recordID;
                    table.CurrentRow["gift_id_delayed"] = recordID;
                }
                       
                table.Save();
                MessageBox.Show("Envelope transferred successfully!", "Allocate Envelope", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

            return true;

        }

        /// <summary>
        /// Warns only when the stored flag reads exactly False; any other returned text, such as
        /// True, produces no message.
        /// </summary>
        private void CheckDeclared(string recordID)
        {
            //check whether the selected taxpayer has signed a gift aid declaration
            string declared = Managers.DataManager.ReturnValue("SELECT gift_aid_giftaided FROM tblGiftAid WHERE record_id = " + SqlNumber(recordID)).ToString();
            if (declared == "False") Prompt.Alert("Please note: The person you selected as the taxpayer has not been recorded as having signed a gift aid declaration.", "Allocate Envelope");
        }

        private void cmbTaxPayer_SelectedValueChanged(object sender, EventArgs e)
        {
            // Skips a null selection and the value 0 before checking the declaration.
            if (cmbTaxPayer.SelectedValue != null && cmbTaxPayer.SelectedValue.ToString() != "0") CheckDeclared(cmbTaxPayer.SelectedValue.ToString()); 
        }

    }
}
