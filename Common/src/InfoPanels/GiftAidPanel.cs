/*
 * Shows a record's gift aid settings in an info panel. The constructor builds a label/value
 * display table whose items name tblGiftAid columns. LoadRecord fetches that table's row for a
 * record id and hands it to each field-value item. The panel applies to record type "1" and opens
 * GiftAidTab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Renlabex.Omega.InfoPanels
{
    public class GiftAidPanel : Renlabex.Omega.Controls.InfoPanel
    {
        public GiftAidPanel()
        {
            InitializeComponent();
            // This overrides the 0.5 ratio set in InitializeComponent, so it must come after that
            // call.
            this.displayTable1.LabelValueRatio = 0.62;
            Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue df;
            // Tax Payer
            df = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueYesNo("Tax Payer", "!gift_aid_nontaxpayer");
            this.displayTable1.AddItem(df);
            // Gift Aid (Y/N)
            df = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueYesNo("Declaration Held", "gift_aid_giftaided");
            this.displayTable1.AddItem(df);
            // Declaration
            Renlabex.Controls.DisplayTable.DisplayTableItemLookup df2;
            // The stored codes s, v and i are shown as words. This item and both date items are
            // tied to gift_aid_giftaided through ConditionalOn.
            df2 = new Renlabex.Controls.DisplayTable.DisplayTableItemLookup("Declaration Type", "gift_aid_type");
            df2.Lookup["s"] = "Signed";
            df2.Lookup["v"] = "Verbal";
            df2.Lookup["i"] = "Internet";
            df2.ConditionalOn = "gift_aid_giftaided";
            this.displayTable1.AddItem(df2);
            // Start Date
            df = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueDate("Start Date", "gift_aid_start_date");
            df.ConditionalOn = "gift_aid_giftaided";
            this.displayTable1.AddItem(df);
            // End Date
            df = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueDate("End Date", "gift_aid_end_date");
            df.ConditionalOn = "gift_aid_giftaided";
            this.displayTable1.AddItem(df);
        }

        public override void LoadRecord(string recordId)
        {
            // load gift aid record
            long recordNumber = long.Parse(recordId, NumberStyles.Integer, CultureInfo.InvariantCulture);
            DataTable dtGiftAid = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblGiftAid WHERE record_id = " + recordNumber.ToString(CultureInfo.InvariantCulture));
            DataRow giftAidRow = null;
            // Only the first matching row is used; with no row, null is handed to the items.
            if (dtGiftAid.Rows.Count > 0) giftAidRow = dtGiftAid.Rows[0];
            //now update control with gift aid data
            foreach (Renlabex.Controls.DisplayTable.DisplayTableItem dti in this.displayTable1.Items)
            {
                // Only field-value items receive the row; items of other types are left as they
                // are.
                if (dti is Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue)
                {
                    Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue dtifv = dti as Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue;
                    dtifv.Data = giftAidRow;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // While expanded, each paint resets the height to 150; when collapsed, the height is
            // left alone.
            if (!this.Expanded) return;
            this.Height = 150;
        }

        public override string[] SupportedRecordTypes
        {
            get { return new string[] { "1" }; }
        }

        public override string SelectedTab
        {
            get {return "GiftAidTab";}
        }

#region Generated Code

        private System.ComponentModel.IContainer components = null;
        private Renlabex.Controls.DisplayTable.DisplayTable displayTable1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GiftAidPanel));
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayTable1.LabelValueRatio = 0.5;
            this.displayTable1.Location = new System.Drawing.Point(12, 34);
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size(286, 47);
            this.displayTable1.TabIndex = 1;
            //
            // GiftAidPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.displayTable1);
            this.IconImage = global::Renlabex.Omega.Properties.Resources.gift_aid_shadow_24;
            this.Name = "GiftAidPanel";
            this.Priority = 15;
            this.SecurityCode = "Finance\\Gift Aid\\Membership Settings";
            this.Size = new System.Drawing.Size(302, 84);
            this.Title = "Gift Aid";
            this.Controls.SetChildIndex(this.displayTable1, 0);
            this.ResumeLayout(false);

        }
#endregion
    }
}
