/*
 * Builds a panel of stacked buttons, one for each record type flagged for the new list, and splits
 * the "Person" type into a new-family button and a selected-family button. Clicking any button
 * raises NewRecord with the record type id kept in the button's Tag and a family mode chosen from
 * the button's text. The panel's height is grown to fit the buttons, but the form's own size is
 * left as designed.
 */
using System;
using System.Windows.Forms;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class frmNewList : Form
    {
        public System.Windows.Forms.Panel pnlNewList;
        public event NewRecordHandler NewRecord;
        private System.ComponentModel.Container components = null;

        public frmNewList()
        {
            InitializeComponent();

            // pos counts the buttons placed; height starts at the 8-pixel top margin and grows by
            // each button's height plus an 8-pixel gap. With the default button height of 23, the
            // second button's Top is 8 + 1 * 31 = 39.
            int pos = 0;
            int height = 8;

            // The query matches every record type flagged for the new list.
            System.Data.DataTable dtRecordType = DataManager.Query(@"SELECT record_type_id, record_type_name FROM tblRecordType WHERE record_type_newlist = "
                + DataManager.ReturnValueAsString(true, Renlabex.Omega.Core.SqlType.Bool));

            Button btnNew;

            foreach (System.Data.DataRow dr in dtRecordType.Rows)
            {
                // Both Person buttons carry the same type id in Tag, so newButton_Click can tell
                // them apart only by their text.
                if (dr["record_type_name"].ToString() == "Person")
                {
                    btnNew = new Button();
                    btnNew.Text = "Person, New Family";
                    btnNew.Left = 8;
                    // Width leaves an 8-pixel margin on each side of the panel.
                    btnNew.Width = pnlNewList.Width - 16;
                    btnNew.Top = 8 + (pos * (btnNew.Height + 8));
                    btnNew.FlatStyle = FlatStyle.Popup;

                    btnNew.Tag = dr["record_type_id"].ToString();
                    btnNew.Click += new EventHandler(newButton_Click);

                    pnlNewList.Controls.Add(btnNew);

                    height += btnNew.Height + 8;
                    pos++;

                    btnNew = new Button();
                    btnNew.Text = "Person, Selected Family";
                    btnNew.Left = 8;
                    btnNew.Width = pnlNewList.Width - 16;
                    btnNew.Top = 8 + (pos * (btnNew.Height + 8));
                    btnNew.FlatStyle = FlatStyle.Popup;

                    btnNew.Tag = dr["record_type_id"].ToString();
                    btnNew.Click += new EventHandler(newButton_Click);
                    pnlNewList.Controls.Add(btnNew);

                    height += btnNew.Height + 8;
                    pos++;

                }
                else
                {
                    btnNew = new Button();
                    btnNew.Text = dr["record_type_name"].ToString();
                    btnNew.Left = 8;
                    btnNew.Width = pnlNewList.Width - 16;
                    btnNew.Top = 8 + (pos * (btnNew.Height + 8));
                    btnNew.FlatStyle = FlatStyle.Popup;

                    btnNew.Tag = dr["record_type_id"].ToString();
                    btnNew.Click += new EventHandler(newButton_Click);

                    pnlNewList.Controls.Add(btnNew);

                    height += btnNew.Height + 8;
                    pos++;
                }
            }



            // Set after all buttons are placed; if no type is flagged, the panel height becomes 8.
            pnlNewList.Height = height;
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            string Family = "";
            
            // Family stays empty for every button other than the two Person buttons.
            switch (btn.Text)
            {
                case "Person, Selected Family": Family = "model family";
                    break;
                case "Person, New Family": Family = "new family";
                    break;
            }
            // Nothing is raised when no handler is subscribed.
            if (NewRecord != null)
                NewRecord(btn.Tag.ToString(), Family);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewList));
            this.pnlNewList = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlNewList
            // 
            this.pnlNewList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlNewList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNewList.Location = new System.Drawing.Point(8, 8);
            this.pnlNewList.Name = "pnlNewList";
            this.pnlNewList.Size = new System.Drawing.Size(168, 40);
            this.pnlNewList.TabIndex = 0;
            // 
            // frmNewList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(184, 53);
            this.Controls.Add(this.pnlNewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNewList";
            this.Text = "frmNewList";
            this.ResumeLayout(false);

        }
    }
}
