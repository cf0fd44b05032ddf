using System.Collections;
using System.Windows.Forms;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for IRelationship.
	/// </summary>
	public interface IRelationship
	{
        // Relationship ID
        string RelID{get;}
		
		// Returns whether the link is allowed between two selected parents
		bool Allowed(string RecordA, string RecordB, ref string Reason);

		// Method to select allowable children
		string SelectA(ArrayList Records);
		/// <summary>
		/// SelectB mirrors SelectA for the B side of the link.
		/// </summary>
		string SelectB(ArrayList Records);

		/// <summary>
		/// Number of records joined by this relationship.
		/// </summary>
		int JoinCount{get;}

		// Parent Limits
		int PerA{get;}
		/// <summary>
		/// PerA and PerB are the limits on links per A-side and per B-side parent.
		/// </summary>
		int PerB{get;}
		
		// Whether income is allowed
		bool IncomeAllowed{get;}
		
		//Parent and child record types
		string RecordTypeA{get;}
		string RecordTypeB{get;}
        /// <summary>
        /// R is the third record type alongside parents A and B.
        /// </summary>
        string RecordTypeR { get; }

        string RecordA { get; }
        string RecordB { get; }
        string RecordR { get; }

	}
}
