/*
 * Declares ReplicationManager with a private ChangeID taking a table name and two ID strings, and
 * a public Start entry point.
 */
using System.IO.IsolatedStorage;

using Renlabex.Omega.Core.General;

namespace Renlabex.Omega.Core
{	
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for ReplicationManager.
	/// </summary>
	public class ReplicationManager
	{
        void ChangeID(string tableName,string from,string to)
        {



        }

        public void Start()
        {


        }
	}
}
