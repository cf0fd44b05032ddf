// Stand-in for Microsoft.Office.Interop.Word (the Word host program can't be had here).
// A plain working model with only the members Renlabex.Reports calls: a document is its text
// (read from and saved to a file as UTF-8 text, formatting not kept); a Range is a span of it
// that moves with edits made before it, as Word's ranges do; Find searches a range (after a hit,
// the next Execute goes on from the end of the hit, as in Word) and can replace. Word made visible
// shows its open documents, each in a window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }

	public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

	public class Application
	{
		private Documents documents;

		public Application() { documents = new Documents(this); }

		public Documents Documents { get { return documents; } }

		private bool visible;

		/// <summary>Made visible, Word shows its open documents: here each in a window holding its text.</summary>
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (!value) return;
				foreach (Document d in documents.Items)
				{
					System.Windows.Forms.Form window = new System.Windows.Forms.Form();
					window.Text = (d.FullName ?? "Document" + (documents.Items.IndexOf(d) + 1)) + " - Word";
					System.Windows.Forms.TextBox text = new System.Windows.Forms.TextBox();
					text.Multiline = true;
					text.ReadOnly = true;
					text.ScrollBars = System.Windows.Forms.ScrollBars.Both;
					text.Dock = System.Windows.Forms.DockStyle.Fill;
					text.Lines = d.Text.ToString().Split('\n');
					window.Controls.Add(text);
					window.Show();
				}
			}
		}

		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			// Closes every open document and passes SaveChanges on. Unlike Word, no application
			// process ends here.
			foreach (Document d in new List<Document>(documents.Items))
				d.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
		}
	}

	public class Documents
	{
		private Application application;
		internal List<Document> Items = new List<Document>();

		internal Documents(Application application) { this.application = application; }

		public int Count { get { return Items.Count; } }

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
			ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			// ReadOnly, passwords, Visible and format arguments are ignored in this stub, unlike
			// Word, which honours them. A document opened read-only can therefore still be written
			// back by Close.
			Document d = new Document(application, File.ReadAllText(FileName.ToString()));
			d.FullName = Path.GetFullPath(FileName.ToString());
			Items.Add(d);
			return d;
		}

		public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
		{
			Document d = new Document(application, Template is string ? File.ReadAllText((string)Template) : "");
			Items.Add(d);
			return d;
		}
	}

	public class Document
	{
		internal StringBuilder Text;
		private List<WeakReference> ranges = new List<WeakReference>();
		private Application application;

		internal Document(Application application, string text)
		{
			this.application = application;
			Text = new StringBuilder(text);
		}

		public Application Application { get { return application; } }

		public string FullName { get; internal set; }

		/// <summary>The range last selected.</summary>
		public Range Selection { get; internal set; }

		public Range Content { get { return new Range(this, 0, Text.Length); } }

		public Range Range(ref object Start, ref object End)
		{
			return new Range(this, Convert.ToInt32(Start), Convert.ToInt32(End));
		}

		internal void Track(Range r) { ranges.Add(new WeakReference(r)); }

		/// <summary>Puts text in place of [start, end) and moves every live range to match.</summary>
		internal void Edit(Range edited, int start, int end, string text)
		{
			Text.Remove(start, end - start).Insert(start, text);
			int delta = text.Length - (end - start);
			ranges.RemoveAll(w => !w.IsAlive);
			foreach (WeakReference w in ranges)
			{
				Range r = w.Target as Range;
				if (r == null || r == edited) continue;
				r.start = Move(r.start, false, start, end, text.Length, delta);
				r.end = Math.Max(r.start, Move(r.end, true, start, end, text.Length, delta));
			}
			edited.start = start;
			edited.end = start + text.Length;
		}

		/// <summary>Positions after the edit move with it; an end right at an insertion point stays.</summary>
		private static int Move(int pos, bool isEnd, int start, int end, int length, int delta)
		{
			if (pos > end || (pos == end && !(isEnd && start == end))) return pos + delta;
			if (pos > start) return Math.Min(pos, start + length);
			return pos;
		}

		public void SaveAs(ref object FileName)
		{
			File.WriteAllText(FileName.ToString(), Text.ToString());
			FullName = Path.GetFullPath(FileName.ToString());
		}

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			if (SaveChanges is bool && (bool)SaveChanges && FullName != null)
				File.WriteAllText(FullName, Text.ToString());
			application.Documents.Items.Remove(this);
		}
	}

	public class Range
	{
		internal int start, end;
		private Document document;
		private Find find;

		internal Range(Document document, int start, int end)
		{
			this.document = document;
			this.start = Math.Max(0, Math.Min(start, document.Text.Length));
			this.end = Math.Max(this.start, Math.Min(end, document.Text.Length));
			find = new Find(this);
			document.Track(this);
		}

		public Document Document { get { return document; } }
		public int Start { get { return start; } set { SetRange(value, end); } }
		public int End { get { return end; } set { SetRange(start, value); } }
		public Find Find { get { return find; } }
		public Range Duplicate { get { return new Range(document, start, end); } }

		public string Text
		{
			get { return document.Text.ToString(start, end - start); }
			set { document.Edit(this, start, end, value ?? ""); }
		}

		/// <summary>The text with its formatting; the stand-in keeps no formatting, so it is the text.</summary>
		public Range FormattedText
		{
			get { return Duplicate; }
			set { Text = value.Text; }
		}

		public void SetRange(int Start, int End)
		{
			start = Math.Max(0, Math.Min(Start, document.Text.Length));
			end = Math.Max(start, Math.Min(End, document.Text.Length));
		}

		public void Select() { document.Selection = this; }
	}

	public class Find
	{
		private Range range;
		private bool continueAfterHit = false;

		internal Find(Range range) { this.range = range; Forward = true; }

		public bool Forward { get; set; }
		public WdFindWrap Wrap { get; set; }
		public bool Found { get; private set; }

		/// <summary>
		/// Here this only resets where the next search starts. Word's ClearFormatting removes
		/// formatting conditions from the search and does not affect where it continues.
		/// </summary>
		public void ClearFormatting() { continueAfterHit = false; }

		public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
			ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
			ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
			ref object MatchAlefHamza, ref object MatchControl)
		{
			// MatchWholeWord, MatchWildcards and the other matching options are ignored in this
			// stub, unlike Word, which honours them when they are true. Every search here is a
			// plain substring match.
			string text = FindText.ToString();
			bool forward = Forward is bool ? (bool)Forward : this.Forward;
			StringComparison comparison = MatchCase is bool && (bool)MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			bool replaceAll = Replace is bool ? (bool)Replace : Replace is WdReplace && (WdReplace)Replace == WdReplace.wdReplaceAll;
			bool replaceOne = Replace is WdReplace && (WdReplace)Replace == WdReplace.wdReplaceOne;
			Document doc = range.Document;
			Found = false;
			if (text.Length == 0) return false;
			if (replaceAll || replaceOne)
			{
				string with = ReplaceWith == null || ReplaceWith == Missing.Value ? "" : ReplaceWith.ToString();
				Range work = range.Duplicate;
				int from = work.Start;
				while (true)
				{
					int at = from > work.End ? -1 : doc.Text.ToString(from, work.End - from).IndexOf(text, comparison);
					if (at < 0) break;
					Range hit = new Range(doc, from + at, from + at + text.Length);
					hit.Text = with;
					from = hit.End;
					Found = true;
					if (replaceOne) break;
				}
				return Found;
			}
			int lo = range.Start, hi = range.End;
			if (continueAfterHit)
			{
				if (forward) { lo = range.End; hi = doc.Text.Length; }
				else { lo = 0; hi = range.Start; }
			}
			string region = doc.Text.ToString(lo, hi - lo);
			int pos = forward ? region.IndexOf(text, comparison) : region.LastIndexOf(text, comparison);
			// Only wdFindContinue wraps here. wdFindAsk behaves like wdFindStop, whereas Word asks
			// the user whether to search the rest of the document.
			if (pos < 0 && (Wrap is WdFindWrap ? (WdFindWrap)Wrap : this.Wrap) == WdFindWrap.wdFindContinue)
			{
				region = doc.Text.ToString();
				lo = 0;
				pos = forward ? region.IndexOf(text, comparison) : region.LastIndexOf(text, comparison);
			}
			if (pos < 0) return false;
			range.SetRange(lo + pos, lo + pos + text.Length);
			continueAfterHit = true;
			Found = true;
			return true;
		}
	}
}
