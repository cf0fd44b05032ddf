/*
 * Static helpers over Word interop Range objects for shifting range bounds, capitalising words,
 * appending formatted text to a document, replacing text and locating text between two markers.
 * Find is the core search and throws FindFailedException when there is no match; FindContents
 * builds on it and turns that failure into FindContentsException. SetRange, MoveStart and MoveEnd
 * change the range passed in.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Reflection;

namespace Renlabex.Reports.Output
{
	public class WordTools
	{
		/// <summary>
		/// Passed for every optional COM argument that is left at Word's default.
		/// </summary>
		public static object missing = Missing.Value;

		public static void MoveStart(Range range, int characters)
		{
			SetRange(range, range.Start + characters, range.End);
		}
		public static void MoveEnd(Range range, int characters)
		{
			SetRange(range, range.Start, range.End + characters);
		}
		/// <summary>
		/// Uppercases the first character and each character right after a space, leaving the rest
		/// unchanged, so "ab cd" becomes "Ab Cd"; the loop bound skips a trailing space because no
		/// character follows it.
		/// </summary>
		public static String ProperCase(String Input)
		{
			if (Input.Length == 0)
			{
				return Input;
			}
			Char AsciiChar;
			String ConvertedSentence = Input;
			AsciiChar = Char.ToUpper(ConvertedSentence[0]);
			ConvertedSentence = String.Format("{0}{1}", AsciiChar, ConvertedSentence.Substring(1));
			Int32 SpacePosition = ConvertedSentence.IndexOf(' ');
			while (SpacePosition != -1 && (SpacePosition + 2) <= ConvertedSentence.Length)
			{
				AsciiChar = Char.ToUpper(ConvertedSentence[SpacePosition + 1]);
				ConvertedSentence = String.Format("{0}{1}{2}",
						ConvertedSentence.Substring(0, SpacePosition + 1),
						AsciiChar,
						ConvertedSentence.Substring(SpacePosition + 2));
				SpacePosition = ConvertedSentence.IndexOf(' ', SpacePosition + 1);
			}
			return ConvertedSentence;
		}
		public static Range CopyRange(Range sourceRange, Document destDoc)
		{
			// Collapses a copy of the whole content to its end so the formatted text is appended
			// rather than replacing the document.
			Range destRange = destDoc.Content.Duplicate;
			SetRange(destRange, destRange.End, destRange.End);

			destRange.Select();
			destRange.FormattedText = sourceRange.FormattedText;

			// Removes "[blank]" markers from the copied text, searching on a duplicate so
			// destRange itself is not moved.
			WordTools.Replace(destRange.Duplicate, "[blank]", "");
			return destRange;
		}
		public static void SetRange(Range range, int start, int end)
		{
			range.SetRange(start, end);
		}
		public static Range[] FindContents(Range range, Object start, Object end, bool forward)
		{
			return FindContents(range, start, end, forward, range.Start);
		}
		/// <summary>
		/// Returns two ranges: element 0 runs from the start marker through the end marker, and
		/// element 1 holds only the text between them. The end marker is searched forward from the
		/// start marker's end.
		/// </summary>
		public static Range[] FindContents(Range range, Object start, Object end, bool forward, int after)
		{
			try
			{
				Range duplicateTo = range.Duplicate;
				if (!forward)
				{
					Range workRange = range.Duplicate;
					WordTools.SetRange(workRange, workRange.End, workRange.End);
					workRange.Select();
				}
				Range startStop = null;
				startStop = WordTools.Find(duplicateTo, start, forward, duplicateTo.Start, false);
				// A start marker found past the end of the searched range counts as not found.
				if (startStop.Start > duplicateTo.End)
					throw new FindContentsException();
				if (!forward)
				{
					// For a backward search, the range is narrowed to begin after the found start
					// marker, so the end marker is looked for only after it.
					WordTools.SetRange(duplicateTo, startStop.End, range.End);
				}
				Range endStop = WordTools.Find(duplicateTo, end, true, startStop.End, false);

				Range includingMarkRange = range.Duplicate;
				Range excludingMarkRange = range.Duplicate;
				WordTools.SetRange(includingMarkRange, startStop.Start, endStop.End);
				WordTools.SetRange(excludingMarkRange, startStop.End, endStop.Start);
				return new Microsoft.Office.Interop.Word.Range[2] { includingMarkRange, excludingMarkRange };
			}
			catch (FindFailedException)
			{
				throw new FindContentsException();
			}
		}
		public static void Replace(Range range, Object find, Object replace)
		{
			object replaceAll = true;
			object notFalse = false;

			range.Find.ClearFormatting();
			range.Find.Wrap = WdFindWrap.wdFindContinue;
			range.Find.Forward = true;
			// Execute is repeated until it reports no match; case, whole-word and all-word-forms
			// matching are off.
			while (range.Find.Execute(ref find, ref notFalse, ref notFalse, ref missing, ref missing,
							ref notFalse, ref missing, ref missing, ref missing,
							ref replace, ref replaceAll, ref missing,
							ref missing, ref missing, ref missing)) ;
		}

		public static Range Find(Range range, Object text, bool allowZeroLength)
		{
			return WordTools.Find(range, text, true, range.Start, allowZeroLength);
		}
		public static Range Find(Range range, Object text)
		{
			return WordTools.Find(range, text, true, range.Start, false);
		}
		public static Range Find(Range range, Object text, bool forward, int after, bool allowZeroLength)
		{
			Range workRange = range.Duplicate;
			if (!allowZeroLength && workRange.Start == workRange.End)
				throw new FindFailedException();
			// When the whole range is exactly the search text, it is returned at once without
			// running Find.
			if (range.Text == text.ToString())
			{
				return range.Duplicate;
			}
			workRange.Find.ClearFormatting();
			workRange.Find.Wrap = WdFindWrap.wdFindStop;
			workRange.Find.Forward = forward;

			bool foundAfter = false;
			while (!foundAfter)
			{
				workRange.Find.Execute(ref text, ref missing, ref missing, ref missing, ref missing,
								ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
								ref missing, ref missing, ref missing);
				if (workRange.Find.Found == false)
				{
					throw new FindFailedException();
				}
				// Matches that start before after are skipped and the search goes on; if none
				// starts at or after it, the loop ends with FindFailedException.
				if (workRange.Start >= after)
					foundAfter = true;
			}
			return workRange;
		}
	}
}
