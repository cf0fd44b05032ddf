/*
 * Turns a search phrase into a SQL condition. Each space-separated word becomes a bracketed group
 * of per-field expressions joined by FieldBoolean, and the groups are joined by WordBoolean; each
 * expression comes from DataManager.ReturnExpressionAsString.
 */
using System;
using System.Collections;

namespace Renlabex.Omega.Core.DataManagement
{
	/// <summary>
	/// Summary description for SearchCriteria.
	/// </summary>
	public class SearchCriteria
	{
		public SearchCriteria()
		{
		}

		public SqlBooleanType WordBoolean = SqlBooleanType.AND;
		public SqlBooleanType FieldBoolean = SqlBooleanType.OR;
		public ArrayList fieldCriteria = new ArrayList();

		public string GetSearchSql(string phrase)
		{
			// split the string in multiple words
			string[] words = phrase.Split(' ');
			string sql = "";

			foreach(string word in words)
			{
				if(word.Trim()=="")
					continue;
				string fieldSql = "";
				foreach(FieldCriteria f in fieldCriteria)
				{
					if(f.Type==SqlType.Decimal||f.Type==SqlType.Number)
					{
						try
						{
							double.Parse(word);
						}
						catch(Exception)
						{
							continue;
						}
					}

					// A non-string field is skipped for any word that does not parse as a double.
					if(f.Type!=SqlType.String)
					{
						try
						{
							double.Parse(word);
						}
						catch(Exception)
						{
							continue;
						}
					}

					fieldSql += Renlabex.Omega.Core.Managers.DataManager.ReturnExpressionAsString(f.Field,word,f.ExpressionType,f.Type) + " " + FieldBoolean + " ";
				}
				if(fieldSql.Length > 0)
				{
					// Drops the trailing " OR " (name length plus two spaces), so "a OR b OR "
					// becomes "a OR b".
					fieldSql = fieldSql.Substring(0,fieldSql.Length-FieldBoolean.ToString().Length-2);
				}
				else
				{
					// no field can hold this word, so it matches nothing
					fieldSql = "1 = 0";
				}
				sql += " (" + fieldSql + ") " + WordBoolean + " ";
			}
			if(sql.Length > 0)
			{
				// Same trim for WordBoolean: " (x) AND " loses five characters, leaving " (x)".
				sql = sql.Substring(0,sql.Length-WordBoolean.ToString().Length-2);
			}


			// A phrase that is empty or only spaces yields "".
			return sql;
		}
	}
}
