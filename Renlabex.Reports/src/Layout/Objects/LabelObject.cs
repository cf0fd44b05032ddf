/*
 * A report object whose data is its fixed Text, which is an empty string until it is set.
 */
namespace Renlabex.Reports.Layout.Objects
{
	/// <summary>
	/// Prints a fixed text.
	/// </summary>
	public class LabelObject : TextObjectBase
	{
		private string text = "";

		public LabelObject()
		{
		}

		public string Text { get { return text; } set { text = value; } }

		public override object GetData()
		{
			return text;
		}
	}
}
