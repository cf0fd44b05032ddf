/*
 * Contract for relationship services: builds a Table tree for a module's relation set, resolves
 * relationship IDs by name, finds similar relationships for a record, and exposes report field
 * mappings and a string-keyed Table dictionary.
 */
using System.Collections;

using System.Collections.Generic;

namespace Renlabex.Omega.Core.Interfaces
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for IRelationshipManager.
	/// </summary>
	public interface IRelationshipManager
	{
		Table BuildRelationshipTree(string ModuleName, string RelationsetName);
        string GetRelationshipIDByName(string RelationshipName);
        string SelectSimilarRelationshipsByRecord(string RelID, string RecordID);
        Hashtable ReportFieldMappings {get;set;}
        Dictionary<string, Table> Tables { get; set; }
	}
}
