/*
 * Turns the field metadata of a RelationshipManager table into DbField entries in StandardFields.
 * Subclasses call LoadFieldsFromTable once per table.
 */
using Renlabex.Omega.Core;
using Renlabex.Reports.Generation;
using System;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Base data selection that loads report fields from database tables.
	/// </summary>
	[Serializable]
	public abstract class OmegaDataSelection : DbDataSelection
	{
		private string securityCode = "";

		/// <summary>
		/// Custom Report Security Code.
		/// </summary>
		public string SecurityCode
		{
			get
			{
				return securityCode;
			}
			set
			{
				securityCode = value;
			}
		}

		protected OmegaDataSelection()
		{			
		}

		protected void LoadFieldsFromTable( string tableName, string fieldTableName )
		{
			// Without a connection the table metadata is not read, and StandardFields is left
			// unchanged.
			if ( ! Managers.Connected )
				return;

			Table t = RelationshipManager.Tables[ tableName ];
			foreach ( System.Collections.DictionaryEntry e in t.Fields )
			{
				Renlabex.Omega.Core.Field f = e.Value as Renlabex.Omega.Core.Field;
				// An empty ReportName keeps a field out of StandardFields.
				if ( f.ReportName == "" )
					continue;

				DbField newField = new DbField();
				newField.Priority = f.Priority;
				newField.FieldName = f.ReportName;
				newField.RealFieldName = f.Name;
				// TableName and FieldName hold the report-facing names, taken from fieldTableName
				// and ReportName. RealTableName and RealFieldName keep the actual table and field
				// names.
				newField.TableName = fieldTableName;
				newField.RealTableName = tableName;
				newField.FieldType = f.SystemType;
				if ( f.CommonField )
					newField.FieldCategory = "Popular Fields";
				StandardFields.Add( newField );
			}
		}
	}
}
