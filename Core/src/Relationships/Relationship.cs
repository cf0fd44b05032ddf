/*
 * Represents one relationship type loaded from a tblRel row. It holds per-side limits for how many
 * relationships of that type a record may take, whether income is allowed, the A, B and R record
 * types, and a join count. The id-taking constructor loads at once and throws when no row matches;
 * the parameterless one leaves the fields at their defaults so subclasses can call LoadById
 * themselves. Allowed counts a record's existing relationships of this type and compares the count
 * with the limits, and SelectA and SelectB pick records from a list by position.
 */
using System;
using System.Data;
using System.Collections;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Relationships;

namespace Renlabex.Omega.Relationships
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for Relationship.
	/// </summary>
	public class Relationship : IRelationship
	{
		protected string	s_relID;
		private string		s_recordB = null;
		private string		s_recordR = null;
		private bool		b_incomeAllowed;
		private int			i_perA;
		private int			i_perB = 0;
		private string		s_recordTypeA;
		private string		s_recordTypeB;
		private string		s_recordTypeR;
		private int			i_joinCount;
		private string		s_recordA = null;

		public Relationship()
		{}

		public Relationship(string RelID)
		{
			this.LoadById(RelID);
		}

		protected void LoadById(string RelID)
		{
			this.s_relID = RelID;
			this.LoadById();
		}

		private void LoadById()
		{
			// long.Parse throws on a non-numeric id before the query runs, so only a number is
			// placed in the SQL text.
			DataTable dt = DataManager.Query("SELECT * FROM tblRel WHERE rel_id = " + long.Parse(this.s_relID));

			if(dt.Rows.Count == 0)
			{
				throw new DataException("Relationship not found!");
			}

			DataRow dr = dt.Rows[0];
			// Each column is read as text and then parsed, so a null or malformed value raises a
			// format error rather than taking a default.
			this.i_joinCount = int.Parse(dr["rel_join_count"].ToString());
			this.i_perA = int.Parse(dr["rel_per_a"].ToString());
			this.i_perB = int.Parse(dr["rel_per_b"].ToString());
			this.b_incomeAllowed = bool.Parse(dr["rel_allow_income"].ToString());
			this.s_recordTypeA = dr["record_type_a"].ToString();
			this.s_recordTypeB = dr["record_type_b"].ToString();
			this.s_recordTypeR = dr["record_type_r"].ToString();
		}

		// Properties
		public string RelID
		{
			get
			{
				return this.s_relID;
			}
		}

		public string RecordB
		{
			get
			{
				return this.s_recordB;
			}
		}

		public string RecordR
		{
			get
			{
				return this.s_recordR;
			}
		}

		public bool IncomeAllowed
		{
			get
			{
				return this.b_incomeAllowed;
			}
		}

		public int PerA
		{
			get
			{
				return this.i_perA;
			}
		}

		public int PerB
		{
			get
			{
				return this.i_perB;
			}
		}

		public string RecordTypeA
		{
			get
			{
				return this.s_recordTypeA;
			}
		}

		public string RecordTypeB
		{
			get
			{
				return this.s_recordTypeB;
			}
		}

		public string RecordTypeR
		{
			get
			{
				return this.s_recordTypeR;
			}
		}

		public int JoinCount
		{
			get
			{
				return this.i_joinCount;
			}
		}

		// Methods
		public virtual bool Allowed(string RecordA, string RecordB, ref string Reason)
		{
			// Get number of records at A
			string s_count = DataManager.ReturnValue("SELECT COUNT(*) " + RelationshipManager.SelectSimilarRelationshipsByRecord(this.s_relID, RecordA)).ToString();
			int i_count = int.Parse(s_count);

			// The check is strictly greater-than. With PerA 1, a record that already has one such
			// relationship counts 1 and passes, while a count of 2 fails.
			if(i_count > this.i_perA)
			{
				Reason = "Record A is already involved in a relationship of this type.";
				return false;
			}

			s_count = DataManager.ReturnValue("SELECT COUNT(*) " + RelationshipManager.SelectSimilarRelationshipsByRecord(this.s_relID, RecordB)).ToString();
			i_count = int.Parse(s_count);

			if(i_count > this.i_perB)
			{
				Reason = "Record B is already involved in a relationship of this type.";
				return false;
			}
			
			// Reason is only written on failure and is left unchanged when both sides pass.
			return true;
		}

		public virtual string SelectB(ArrayList Records)
		{
			// SelectB needs at least two entries and takes the second; SelectA takes the first.
			// Both throw when the list is too short.
			if(Records.Count > 1) return Records[1].ToString();
			else throw new Exception("No records to choose from");
		}

		public virtual string SelectA(ArrayList Records)
		{
			if(Records.Count > 0) return Records[0].ToString();
			else throw new Exception("No records to choose from");
		}

		public string RecordA
		{
			get
			{
				return this.s_recordA;
			}
		}

	}
}
