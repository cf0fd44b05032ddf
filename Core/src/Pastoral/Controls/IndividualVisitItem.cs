/*
 * Shows one person's name, asks whether a pastoral visit happened and, on Save, writes a
 * tblPastoralNotes row and sets that record's record_dolv column. LoadDetails fills the name and
 * personalises the prompts from tblRecord and tblPerson. The radio-button handlers keep
 * intendedVisit in step with the user's choice. Save then reads that flag, the note box and the
 * Staff, StaffInitials and VisitedDate values, which the caller has to set before calling it.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Pastoral.Controls
{
    public class IndividualVisitItem : UserControl
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbVisitedYes;
        private System.Windows.Forms.RadioButton rbVisitedNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RecordNote;
        private System.Windows.Forms.Panel pnlNoVisit;
        private System.Windows.Forms.RadioButton rbNotIntended;
        private System.Windows.Forms.RadioButton rbOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rbVisitedYes = new System.Windows.Forms.RadioButton();
            this.rbVisitedNo = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.RecordNote = new System.Windows.Forms.TextBox();
            this.pnlNoVisit = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rbNotIntended = new System.Windows.Forms.RadioButton();
            this.rbOut = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlNoVisit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblName.Location = new System.Drawing.Point( 3, 3 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 42, 16 );
            this.lblName.TabIndex = 1;
            this.lblName.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 3, 51 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 33, 13 );
            this.label2.TabIndex = 2;
            this.label2.Text = "Note:";
            // 
            // rbVisitedYes
            // 
            this.rbVisitedYes.AutoSize = true;
            this.rbVisitedYes.Location = new System.Drawing.Point( 161, 26 );
            this.rbVisitedYes.Name = "rbVisitedYes";
            this.rbVisitedYes.Size = new System.Drawing.Size( 43, 17 );
            this.rbVisitedYes.TabIndex = 5;
            this.rbVisitedYes.TabStop = true;
            this.rbVisitedYes.Text = "Yes";
            this.rbVisitedYes.UseVisualStyleBackColor = true;
            this.rbVisitedYes.CheckedChanged += new System.EventHandler( this.rbVisitedYes_CheckedChanged );
            // 
            // rbVisitedNo
            // 
            this.rbVisitedNo.AutoSize = true;
            this.rbVisitedNo.Checked = true;
            this.rbVisitedNo.Location = new System.Drawing.Point( 210, 26 );
            this.rbVisitedNo.Name = "rbVisitedNo";
            this.rbVisitedNo.Size = new System.Drawing.Size( 39, 17 );
            this.rbVisitedNo.TabIndex = 6;
            this.rbVisitedNo.TabStop = true;
            this.rbVisitedNo.Text = "No";
            this.rbVisitedNo.UseVisualStyleBackColor = true;
            this.rbVisitedNo.CheckedChanged += new System.EventHandler( this.rbVisitedNo_CheckedChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 3, 28 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 151, 13 );
            this.label1.TabIndex = 10;
            this.label1.Text = "Did you meet with this person?";
            // 
            // RecordNote
            // 
            this.RecordNote.Location = new System.Drawing.Point( 62, 53 );
            this.RecordNote.Multiline = true;
            this.RecordNote.Name = "RecordNote";
            this.RecordNote.Size = new System.Drawing.Size( 187, 47 );
            this.RecordNote.TabIndex = 9;
            // 
            // pnlNoVisit
            // 
            this.pnlNoVisit.Controls.Add( this.label5 );
            this.pnlNoVisit.Controls.Add( this.label4 );
            this.pnlNoVisit.Controls.Add( this.rbNotIntended );
            this.pnlNoVisit.Controls.Add( this.rbOut );
            this.pnlNoVisit.Controls.Add( this.label3 );
            this.pnlNoVisit.Location = new System.Drawing.Point( 267, 16 );
            this.pnlNoVisit.Name = "pnlNoVisit";
            this.pnlNoVisit.Size = new System.Drawing.Size( 213, 99 );
            this.pnlNoVisit.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label5.Location = new System.Drawing.Point( 25, 81 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 180, 12 );
            this.label5.TabIndex = 18;
            this.label5.Text = "(Will record a visit and any notes you enter)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label4.Location = new System.Drawing.Point( 24, 48 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 90, 12 );
            this.label4.TabIndex = 17;
            this.label4.Text = "(Won't record a visit)";
            // 
            // rbNotIntended
            // 
            this.rbNotIntended.AutoSize = true;
            this.rbNotIntended.Checked = true;
            this.rbNotIntended.Location = new System.Drawing.Point( 7, 32 );
            this.rbNotIntended.Name = "rbNotIntended";
            this.rbNotIntended.Size = new System.Drawing.Size( 198, 17 );
            this.rbNotIntended.TabIndex = 7;
            this.rbNotIntended.TabStop = true;
            this.rbNotIntended.Text = "Didn't intend to meet with this person";
            this.rbNotIntended.UseVisualStyleBackColor = true;
            this.rbNotIntended.CheckedChanged += new System.EventHandler( this.rbNotIntended_CheckedChanged );
            // 
            // rbOut
            // 
            this.rbOut.AutoSize = true;
            this.rbOut.Location = new System.Drawing.Point( 7, 64 );
            this.rbOut.Name = "rbOut";
            this.rbOut.Size = new System.Drawing.Size( 120, 17 );
            this.rbOut.TabIndex = 8;
            this.rbOut.Text = "This person was out";
            this.rbOut.UseVisualStyleBackColor = true;
            this.rbOut.CheckedChanged += new System.EventHandler( this.rbOut_CheckedChanged );
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label3.Location = new System.Drawing.Point( 6, 12 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 39, 13 );
            this.label3.TabIndex = 14;
            this.label3.Text = "If No:";
            // 
            // IndividualVisitItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.pnlNoVisit );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.rbVisitedNo );
            this.Controls.Add( this.rbVisitedYes );
            this.Controls.Add( this.RecordNote );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.lblName );
            this.Name = "IndividualVisitItem";
            this.Size = new System.Drawing.Size( 482, 118 );
            this.pnlNoVisit.ResumeLayout( false );
            this.pnlNoVisit.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        #region Fields

        private DateTime visitedDate;
        /// <summary>
        /// Decides whether Save writes anything. Yes or "out" set it true and "didn't intend" sets
        /// it false. It starts false to match the designer defaults of No plus "didn't intend".
        /// </summary>
        private bool intendedVisit = false;
        private string recordID = "";
        private string staff = "";
        private bool visited = false;
        private string visitNote = "";
        private string staffInitials = "";
        #endregion

        #region Constructor

        public IndividualVisitItem()
        {
            InitializeComponent();
        }
        #endregion

        #region Method:  LoadDetails

        /// <summary>
        /// The ID is stored even when it is not numeric. In that case the method returns early, the
        /// labels keep their designer text, and Save still writes a row with this ID but skips the
        /// date update.
        /// </summary>
        public void LoadDetails( string recordID )
        {
            Debug.Assert( !String.IsNullOrEmpty( recordID ), "!String.IsNullOrEmpty( recordID )" );

            this.recordID = recordID;

            long id;
            // Parsing to a long first means only the parsed number is put into the query text.
            if ( !long.TryParse( recordID, out id ) )
                return;

            // get the person details
            string sQuery = "SELECT tblRecord.record_name, tblPerson.person_forename " +
                            "FROM tblRecord INNER JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id " +
                            "WHERE tblRecord.record_id = " + id;

            DataTable tblDetails = Core.Managers.DataManager.Query( sQuery );

            // Assumes the join returns at least one row; with none, Rows[0] throws.
            lblName.Text = tblDetails.Rows[ 0 ][ "record_name" ].ToString();

            // With a blank forename the generic "this person" wording is kept.
            if ( !String.IsNullOrEmpty( tblDetails.Rows[ 0 ][ "person_forename" ].ToString() ) )
            {
                rbOut.Text = tblDetails.Rows[ 0 ][ "person_forename" ].ToString() + " was out";
                rbNotIntended.Text = "Didn't intend to meet with " + tblDetails.Rows[ 0 ][ "person_forename" ].ToString();
                label1.Text = "Did you meet with " + tblDetails.Rows[ 0 ][ "person_forename" ].ToString();
            }
        }
        #endregion

        #region Properties

        public string Staff
        {
            get { return staff; }
            set { staff = value; }
        }

        public DateTime VisitedDate
        {
            get { return visitedDate; }
            set { visitedDate = value; }
        }
        
        public bool Visited
        {
          get { return this.visited; }
          // The setter goes through the radio button, so the CheckedChanged handler updates
          // visited, intendedVisit and the panel. The getter returns the field, not the button
          // state.
          set { rbVisitedYes.Checked = value; }
        }

        public string VisitNote
        {
            get
            {
                // Read fresh from the text box on each call.
                visitNote = RecordNote.Text.ToString();
                return visitNote;
            }
        }

        public string StaffInitials
        {
            get { return staffInitials; }
            set { staffInitials = value; }
        }
        #endregion

        #region Method:  Save

        /// <summary>
        /// Does nothing unless intendedVisit is true. Yes writes a row without pastoral_out. No
        /// with "out" writes a row with pastoral_out = 1. No with "didn't intend" writes nothing.
        /// </summary>
        public void Save()
        {
            if ( intendedVisit )
            {
                Core.Table tblPastoralNotes = Core.Managers.RelationshipManager.Tables[ "tblPastoralNotes" ];

                tblPastoralNotes.NewRecord();
                tblPastoralNotes.CurrentRow[ "record_id" ] = recordID;
                tblPastoralNotes.CurrentRow[ "pastoral_staff_id" ] = staff;
                tblPastoralNotes.CurrentRow[ "pastoral_note" ] = RecordNote.Text.ToString();
                tblPastoralNotes.CurrentRow[ "pastoral_location" ] = "";
                tblPastoralNotes.CurrentRow[ "pastoral_visited_date" ] = visitedDate; 

                // Checking rbVisitedNo is needed because rbOut can stay checked from an earlier No
                // choice after the user switches to Yes.
                if ( rbVisitedNo.Checked && rbOut.Checked )
                    tblPastoralNotes.CurrentRow[ "pastoral_out" ] = 1;

                tblPastoralNotes.CurrentRow[ "pastoral_staff_initials" ] = staffInitials;

                tblPastoralNotes.CurrentRow[ "hospital_visit" ] = 0;  
                tblPastoralNotes.CurrentRow[ "hospital_name" ] = "";  
                tblPastoralNotes.CurrentRow[ "hospital_ward" ] = "";  

                tblPastoralNotes.Save();

                long id;
                // The date goes into the SQL as a quoted string built from DateTime's default
                // string conversion. The update runs only when recordID parses as a long.
                if ( long.TryParse( recordID, out id ) )
                    Core.Managers.DataManager.Execute( "UPDATE tblRecord SET record_dolv = '" + visitedDate + "' WHERE record_id = " + id );
            }
        }
        #endregion
        #region Handlers

        private void rbVisitedYes_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbVisitedYes.Checked )
            {
                intendedVisit = true;
                this.visited = true;
                // Hiding the panel does not clear its sub-option, which the No handler reads when
                // the user switches back.
                pnlNoVisit.Visible = false;
            }
        }

        private void rbVisitedNo_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbVisitedNo.Checked )
            {
                pnlNoVisit.Visible = true;
                // Returning to "No" sets intendedVisit from whichever sub-option is still
                // checked.
                intendedVisit = rbOut.Checked;
            }
        }

        private void rbOut_CheckedChanged( object sender, EventArgs e )
        {
            // Fires when "out" becomes checked, so a visit row will be written.
            if ( rbOut.Checked )
                intendedVisit = true;
        }

        private void rbNotIntended_CheckedChanged( object sender, EventArgs e )
        {
            // Fires when "didn't intend" becomes checked, so Save will write nothing.
            if ( rbNotIntended.Checked )
                intendedVisit = false;
        }

        #endregion
    }
}
