/*
 * Draws one note from a DataRow as a yellow card showing its date and wrapped text, with edit and
 * delete buttons. MeasureHeight stores the measured text size that OnPaint uses for the text area,
 * so it must run before the first paint. Edit and delete check a privilege and ask for
 * confirmation, then raise NoteUpdated whether or not the user confirmed. Delete sets
 * record_note_hide on the note rather than removing the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Properties;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class RecordNote : UserControl
    {
        /// <summary>
        /// Supplies record_note_text, record_note_date and record_note_id, all read by column name.
        /// </summary>
        DataRow noteRow;
        /// <summary>
        /// Event that is fired whenever a note's text is editted or the note is deleted.
        /// </summary>
        public event EventHandler NoteUpdated;
        
        public RecordNote(DataRow Row)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.noteRow = Row;
            // 211 replaces the designer's 148, so text wraps at Width - 10 = 201 pixels in both
            // measuring and painting.
            this.Width = 211;
        }

        /// <summary>
        /// Works out the height of the note containing all its text
        /// </summary>
        /// <returns></returns>
        public int MeasureHeight()
        {
            Graphics g = this.CreateGraphics();
            stringSize = g.MeasureString(noteRow["record_note_text"].ToString(), this.Font, this.Width-10, StringFormat.GenericDefault);
            // The 26 extra pixels cover the date line and margins; for example, text measuring 39
            // pixels high gives a height of 65.
            return (int)stringSize.Height + 26;
        }
        /// <summary>
        /// This is zero until MeasureHeight runs, and a paint before then gets a zero-height text
        /// rectangle.
        /// </summary>
        SizeF stringSize;

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush redBrush = new SolidBrush(Color.DarkRed);
            Font f = new Font("Tahoma", 7, FontStyle.Bold);
            // draw background rectangle
            e.Graphics.FillRectangle(new SolidBrush(Color.LightGoldenrodYellow), ClientRectangle);
            // The date is parsed with the current culture and drawn in the general "G" pattern, in
            // dark red bold Tahoma, at the top left.
            int locx=5;
            e.Graphics.DrawString(
                System.DateTime.Parse(noteRow["record_note_date"].ToString()).ToString("G"), f,
                redBrush, locx, 5, new StringFormat());

            // The text starts at Y 20, below the date, and uses the same width as the measured
            // wrap, so the measured height fits.
            RectangleF rectF = new RectangleF(new PointF(5,20), new SizeF(this.Width-10, stringSize.Height));

            e.Graphics.DrawString(noteRow["record_note_text"].ToString(),
                this.Font, blackBrush, rectF, StringFormat.GenericDefault);

            // Width - 1 and Height - 1 keep the right and bottom edges inside the client area.
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.DarkGray),1), new Rectangle(0,0,this.Width-1,this.Height-1));
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Only code "1000" lets the edit proceed; any other code shows the warning and returns
            // before NoteUpdated.
            if (SecurityManager.TestPrivilege("Modules\\Membership\\Features\\Edit Note", Renlabex.Omega.Core.Managers.CurrentUser).Code != "1000")
            {
                MessageBox.Show("You do not have sufficient privileges to access this function.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Are you sure you wish to edit this note?", "Edit Note", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The edit itself happens in frmAddNote, opened modally with the note id and
                // false.
                frmAddNote noteSplash = new frmAddNote(noteRow["record_note_id"].ToString(), false);
                noteSplash.ShowDialog();
            }
            // This is raised even when the user answers No, so listeners refresh in either case.
            if (NoteUpdated!=null) NoteUpdated(this, new EventArgs());
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (SecurityManager.TestPrivilege("Modules\\Membership\\Features\\Delete Note", Renlabex.Omega.Core.Managers.CurrentUser).Code != "1000")
            {
                MessageBox.Show("You do not have sufficient privileges to access this function.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Are you sure you wish to delete this note? This action cannot be undone.", "Delete Note", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The id is converted with the invariant culture, and only its number goes into
                // the SQL text.
                long noteId = Convert.ToInt64(noteRow["record_note_id"], CultureInfo.InvariantCulture);
                // The note is hidden rather than removed; the boolean literal comes from
                // ReturnValueAsString.
                DataManager.Execute("UPDATE tblRecordNotes SET record_note_hide = " + DataManager.ReturnValueAsString(true, SqlType.Boolean) + " WHERE record_note_id = " + noteId.ToString(CultureInfo.InvariantCulture));
            }
            if (NoteUpdated!=null) NoteUpdated(this, new EventArgs());
        }

#region Generated Code

        private System.ComponentModel.IContainer components = null;
        private Renlabex.Controls.ImageButton cmdDelete;
        private Renlabex.Controls.ImageButton cmdEdit;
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
            this.cmdDelete = new Renlabex.Controls.ImageButton();
            this.cmdEdit = new Renlabex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.ButtonText = "";
            this.cmdDelete.ImageOff = global::Renlabex.Omega.Properties.Resources.delete2_shadow_16;
            this.cmdDelete.ImageOn = global::Renlabex.Omega.Properties.Resources.delete2;
            this.cmdDelete.Location = new System.Drawing.Point(129, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.Size = new System.Drawing.Size(16, 16);
            this.cmdDelete.TabIndex = 2;
            this.cmdDelete.Tooltip = "Click to delete the note";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.ButtonText = "";
            this.cmdEdit.ImageOff = global::Renlabex.Omega.Properties.Resources.edit_shadow_16;
            this.cmdEdit.ImageOn = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEdit.Location = new System.Drawing.Point(107, 3);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdEdit.Size = new System.Drawing.Size(16, 16);
            this.cmdEdit.TabIndex = 3;
            this.cmdEdit.Tooltip = "Click to edit the note";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // RecordNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdDelete);
            this.Name = "RecordNote";
            this.Size = new System.Drawing.Size(148, 71);
            this.ResumeLayout(false);

        }
#endregion
    }
}
