using System;

namespace Renlabex.Omega.InfoPanels
{
	/// <summary>
	/// Writes a note on a record in tblRecordNotes. With newNote the id is the record's id and a
	/// note dated now is added; otherwise the id is the note's own id and its text is edited.
	/// </summary>
	public class frmAddNote : RecordDialog
	{
		public frmAddNote(string id, bool newNote) : base(newNote ? "Add Note" : "Edit Note", "tblRecordNotes", newNote ? null : id)
		{
			if (newNote)
			{
				table.CurrentRow["record_id"] = long.Parse(id);
				table.CurrentRow["record_note_date"] = DateTime.Now;
				table.CurrentRow["record_note_hide"] = false;
			}
			AddField("Note", "record_note_text", null, 120);
		}
	}
}
