using System;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Summary description for Relation.
	/// </summary>
	/// 

	[Serializable()]
	public class Relation
	{
		/// <summary>
		/// Serialized along with the internal Name and Join fields.
		/// </summary>
		public string ParentField;
		public string ChildField;
		internal string Name = null;
		internal string Join = "";

		private void createJoin()
		{
		}
	}
}
