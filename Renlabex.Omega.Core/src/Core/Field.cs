/*
 * Describes one column of a Table for schema work: its name, DbType and CLR type, XML type, key
 * and autonumber flags, size held as a string, default, nullability, indexing and owning Table.
 */
using System;
using System.Data;

namespace Renlabex.Omega.Core
{	
	/// <summary>
	/// Summary description for Field.
	/// </summary>
	[Serializable]
	public class Field
	{
		public string Name;
		public DbType Type;
        public Type SystemType;

		public string XMLType;

        public bool AutoNumber;
		public bool Primary = false;
        public string ReportName  = "";
        public string ForeignKey = "";
        public bool CommonField = false;
        public int Priority = 0;

	    public string Size;
		public string Default;
		public bool AllowNulls;

		public bool ClearOnConvert;
		public bool Index;

		public Table Parent;

		public Field()
		{
			
		}
	}
}
