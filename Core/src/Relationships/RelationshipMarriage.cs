/*
 * Defines the marriage relationship type, whose constructor loads the tblRel row named Marriage.
 * SelectA returns the first male record and remembers a partner for SelectB, so SelectA must run
 * first for that partner to be used.
 */
using System.Collections;

namespace Renlabex.Omega.Relationships
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for RelationshipMarriage.
	/// </summary>
	public class RelationshipMarriage : Relationship
	{
		private string s_recordB = "";
		
		public RelationshipMarriage()
		{
			string s_relID = DataManager.ReturnValue("SELECT rel_id FROM tblRel WHERE rel_name = 'Marriage'").ToString();
			LoadById(s_relID);
		}

		public override string SelectA(ArrayList Records)
		{
			// Each non-male record seen before the first male overwrites the stored B, and the
			// list is used only while B is empty. For example, [female, male] gives A male, B
			// female. With no male, A is the first entry and B is the last.
			foreach(string recordId in Records)
			{
				string gender = DataManager.ReturnValue("SELECT person_gender FROM tblRecord INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id WHERE tblRecord.record_id = " + long.Parse(recordId)).ToString();
					
				if(gender == "M")
				{
					if(s_recordB == "" && Records.Count > 1)
					{
						s_recordB = Records[1].ToString();
					}

					return recordId;
				}
			
				s_recordB = recordId;
			}
			
			return Records[0].ToString();
		}

		public override string SelectB(ArrayList Records)
		{
			if(this.s_recordB != "") return this.s_recordB;
			else return Records[1].ToString();
		}
	}
}
