/*
 * Info panel that lists the involvements of a type 1 record. LoadRecord reads the record's rows
 * from tblInvolvements, joined to tblInvolvement for the name, and then rebuilds the display
 * table. When nothing comes back it shows a single bold placeholder. Otherwise it adds two
 * involvement items, one flagged Current and one not, both given the same result table.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class InvolvementInfo : InfoPanel
    {
        private DisplayTable displayTable1;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( InvolvementInfo ) );
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ( ( System.Windows.Forms.AnchorStyles )
             ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                 | System.Windows.Forms.AnchorStyles.Left )
                 | System.Windows.Forms.AnchorStyles.Right ) );
            this.displayTable1.AutoScroll = true;
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.LabelValueRatio = 0.5D;
            this.displayTable1.Location = new System.Drawing.Point( 12, 34 );
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size( 135, 113 );
            this.displayTable1.TabIndex = 1;
            // 
            // InvolvementInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "$this.BackgroundImage" ) ) );
            this.Controls.Add( this.displayTable1 );
            this.IconImage = global::Renlabex.Omega.Properties.Resources.involvements_shadow_24;
            this.Name = "InvolvementInfo";
            this.Priority = 25;
            this.Title = "Involvements";
            this.Controls.SetChildIndex( this.displayTable1, 0 );
            this.ResumeLayout( false );

        }

        private IContainer components = null;

        private DataTable recordData = new DataTable();

        public InvolvementInfo()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, which sets the ratio to 0.5; this raises the label
            // share to 0.8.
            this.displayTable1.LabelValueRatio = 0.8;
        }

        public override void LoadRecord( string recordID )
        {
            long numericID;
            // A non-numeric ID returns before the table is cleared, so the previous record's items
            // stay shown. Only the parsed number, never the raw text, goes into the SQL.
            if( !long.TryParse( recordID, out numericID ) )
                return;

            // The LEFT JOIN keeps rows with no matching tblInvolvement, giving a null name. Rows
            // are sorted by involvement_id, then latest end date first.
            DataTable involvementsTable = DataManager.Query(
                "SELECT tblInvolvement.involvement_name, tblInvolvements.involvement_start, tblInvolvements.involvement_end, tblInvolvements.involvement_leader  \r\n                " +
                "FROM tblInvolvements \r\n                " +
                "LEFT JOIN tblInvolvement ON tblInvolvements.involvement_id = tblInvolvement.involvement_id \r\n                " +
                "WHERE record_id = " + numericID.ToString() + " ORDER BY tblInvolvements.involvement_id, tblInvolvements.involvement_end DESC" );

            this.displayTable1.Items.Clear();

            if( involvementsTable.Rows.Count == 0 )
            {
                DisplayTableItemTextPair link = new DisplayTableItemTextPair( "This record has no involvements", " " );
                link.UseBoldFont = true;
                this.displayTable1.AddItem( link );
            }
            else
            {
                DisplayTableItemInvolvementInfo item = new DisplayTableItemInvolvementInfo();
                item.Current = true;
                item.UseBoldFont = true;
                this.displayTable1.AddItem( item );
                item.Data = involvementsTable;
                item = new DisplayTableItemInvolvementInfo();
                item.Current = false;
                item.UseBoldFont = true;
                this.displayTable1.AddItem( item );
                item.Data = involvementsTable;
            }
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "1" };
            }
        }
    }
}
