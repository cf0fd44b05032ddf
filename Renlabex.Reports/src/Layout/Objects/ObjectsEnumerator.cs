/*
 * Walks an ObjectsCollection's ArrayList by index, starting one before the first item. It reads
 * the collection's own list, not a copy.
 */
using System.Collections;


namespace Renlabex.Reports.Layout.Objects
{
	/// <summary>
	/// Summary description for ObjectsEnumerator.
	/// </summary>
	public class ObjectsEnumerator : IEnumerator
	{

		private ArrayList objects;

		private int pos = -1;


		public ObjectsEnumerator(ObjectsCollection collection)
		{
			this.objects = collection.objects;
		}

		
		#region IEnumerator Members


		public void Reset()
		{
			this.pos = -1;
		}

		public object Current
		{
			get
			{
				return this.objects [pos];
			}
		}

		public bool MoveNext()
		{
			// With three items, pos goes 0, 1, 2; the next call returns false and leaves pos at 2.
			if (pos < objects.Count - 1)
			{
				pos += 1;
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion
	}
}
