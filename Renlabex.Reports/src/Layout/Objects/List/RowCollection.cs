using System.Collections;
using System.Collections.Generic;

namespace Renlabex.Reports.Layout.Objects.List
{
	/// <summary>
	/// The rows of a list; each row added gets the list as its parent (and its page).
	/// </summary>
	public class RowCollection : IEnumerable
	{
		private ListObject owner;
		private List<Row> rows = new List<Row>();

		public RowCollection(ListObject owner)
		{
			this.owner = owner;
		}

		public Row this[int index] { get { return rows[index]; } }

		public int Count { get { return rows.Count; } }

		public void Add(Row row)
		{
			row.Parent = owner;
			if (owner.Page != null)
				row.Page = owner.Page;
			rows.Add(row);
		}

		public IEnumerator GetEnumerator()
		{
			return rows.GetEnumerator();
		}
	}
}
