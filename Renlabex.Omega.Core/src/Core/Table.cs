/*
 * Represents one table in a parent/child tree of tables, each holding a DataTable of rows and a
 * Cursor that picks its current row. Query or Load fill a table's rows, and NewRecord builds an
 * empty schema from Fields with one blank row, cascading down to every child. SetField climbs to
 * the root and pushes a value down the whole tree. Save writes the current row through
 * Managers.DataManager, copies the generated key back and then saves loaded children. Child tables
 * follow their parent's current row through Relation, and they are unloaded whenever the parent is
 * re-queried.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Core
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for Table.
	/// </summary>
	/// 

	[Serializable()]
	public class Table
	{
		public Relation Relation;
		string s_name;
		internal string tableName;
		internal string primaryKey;
		internal bool staticData = false;

		public string Name
		{
			get{return s_name;}
			set{s_name = value;}
		}

		public string TableName
		{
			get{return tableName;}
			set{tableName = value;}
		}

		public string PrimaryKey
		{
			get{return primaryKey;}
			set{primaryKey = value;}
		}

		public bool StaticData
		{
			get{return staticData;}
			set{staticData = value;}
		}

		public Table TableByTableName(string TableName)
		{
			// Looks only at direct children; unlike GetTable it does not descend into
			// grandchildren.
			foreach (Table t in Tables)
				if (t.TableName == TableName) return t;
			return null;
		}

		/// <summary>
		/// Minus one means no row is selected yet; CurrentRow moves it to zero the first time Data
		/// is present.
		/// </summary>
		public int Cursor = -1;

		public DataRow CurrentRow
		{
			get
			{
				if (Data != null && Cursor == -1) Cursor = 0;
				// A cursor at or past the row count yields null, so callers such as Save and
				// GatherControlData must handle a missing row.
				if (Data != null && Cursor < Data.Rows.Count) return Data.Rows[Cursor];
				else return null;
			}
		}

		public DataTable Data;
		public Table Parent;
		public ArrayList Tables = new ArrayList();
		public bool Loaded = false;
		public Hashtable Fields = new Hashtable();
		public bool IsNewRow = false;
		public bool NewRowSaved = false;

		// clone this table, but not the data
		public Table Clone()
		{
			Table t = new Table();
			t.tableName = this.tableName;
			t.primaryKey = primaryKey;
			// The clone shares the same Fields hashtable object, so a field added to one table's
			// Fields is also seen by the other.
			t.Fields = this.Fields;
			return t;
		}

		public void Delete()
		{
			Managers.DataManager.DeleteRow(this.CurrentRow);
			for (int i=0;i<Tables.Count;i++)
			{
				Table t = Tables[i] as Table;
				t.Delete();
			}
		}

		public bool Save()
		{
			if (CurrentRow == null)
			{
				throw new DataException("No Current Row to Save");
			}

			int saveResult = -1;

			if (Parent != null)
			{
				// The parent's key is copied into this row's link column unless that column is
				// this table's own primary key. For example, with ParentField "Id" and ChildField
				// "OrderId", this row's OrderId takes the parent's Id.
				if (Parent.CurrentRow[this.Relation.ParentField] != null &&
					!(this.primaryKey == this.Relation.ChildField))
				{
					this.CurrentRow[this.Relation.ChildField] = Parent.CurrentRow[this.Relation.ParentField];
				}
			}

			if ((this.IsNewRow == true && this.NewRowSaved == false) || CurrentRow == null)
			{
				try
				{
					// A DataException on insert makes Save return false before any child is saved.
					saveResult = Managers.DataManager.InsertRow(CurrentRow);
				}
				catch (DataException)
				{
					return false;
				}
			}
			else saveResult = Managers.DataManager.SaveRow(CurrentRow);

			if (saveResult != -1)
			{
				NewRowSaved = true;
				// The id returned by the data manager goes through SetField, so it reaches every
				// table in the tree, not just this row.
				SetField(primaryKey, saveResult.ToString());
			}

			for (int i=0;i<Tables.Count;i++)
			{
				Table t = Tables[i] as Table;
				// Children that were never loaded are skipped, so only tables the user actually
				// opened are written.
				if (!t.Loaded) continue;
				if (!t.Save()) return false;
			}
			return true;
		}
	
		public void SetField(string FieldName, string Value, bool ForwardOnly)
		{
			// start the top of the connector chain (ForwardOnly = false) and travel back up
			if (!ForwardOnly && Parent != null)
			{
				// Walks to the root so that the forward pass below starts at the top and reaches
				// every table exactly once.
				Table a = Parent;
				while(a.Parent != null) a = a.Parent;
				a.SetField(FieldName, Value, true);				
			}
			// sets the main element, first in the chain
			else
			{
			
				for (int i=0;i<Data.Columns.Count;i++)
				{
					if (Data.Columns[i].ColumnName == FieldName)
					{
						CurrentRow[i] = Value;
					}
				}
				// go back through the connector chain to the end
				for (int i=0;i<Tables.Count;i++)
				{
					Table s = Tables[i] as Table;
					string parentField = s.Relation.ParentField;
					string childField = s.Relation.ChildField;
					// When the field is a child's link column under a different name, the matching
					// parent column on this row gets the same value. This row is saved again if it
					// has already been inserted.
					if (FieldName == childField && parentField != childField)
					{
						Console.WriteLine("Setting " + parentField + " in " + Data.TableName + " to " + Value);
						CurrentRow[parentField] = Value;
						if (NewRowSaved)
							Save();
					}
					// Recursion continues with ForwardOnly set, so the children never climb back
					// up to the root.
					s.SetField(FieldName, Value, true);
				}
			}
			
		}

		public void SetField(string FieldName, string Value)
		{
			SetField(FieldName, Value, false);
		}

		public bool Seek(int RecordIndex)
		{
			// Only the upper bound is checked; the cursor is not moved when RecordIndex is not
			// below the row count.
			if (Data.Rows.Count == 0) return false;
			else if (RecordIndex < Data.Rows.Count)
			{
				Cursor = RecordIndex;
				return true;
			}
			else return false;
		}

		public bool Next()
		{
			if (Data.Rows.Count == 0) return false;
			else if (Cursor < Data.Rows.Count - 1)
			{
				// From the initial minus one, the first call moves the cursor to row zero.
				Cursor = Cursor + 1;
				return true;
			}
			else return false;
		}

		public bool Previous()
		{
			if (Cursor > 0)
			{
				Cursor = Cursor - 1;
				return true;
			}
			else
				return false;
		}

		public Table GetTable(string Name)
		{
			foreach (Table t in Tables)
				if (t.Name == Name)	return t;
			// Direct children are searched first; only after that does the search go depth-first
			// into each child in order.
			foreach (Table t in Tables)
			{
				Table subTable = t.GetTable(Name);
				if (subTable != null) return subTable;
			}
			return null;
		}

		public void NewRecord()
		{
			// Replaces any queried data with an empty table whose columns come from the Fields
			// definitions; each Field marked Primary becomes the primary key.
			Data = new DataTable(this.tableName);

			// get all fields
			System.Collections.IDictionaryEnumerator fieldsEnum = Fields.GetEnumerator();
			while (fieldsEnum.MoveNext())
			{
				Field f = fieldsEnum.Value as Field;
				DataColumn dataCol = Data.Columns.Add(f.Name,f.SystemType);
				dataCol.AllowDBNull = f.AllowNulls;
				if (f.Primary) Data.PrimaryKey = new DataColumn[]{dataCol};
			}
			Loaded = true;
			// add a row to the database
			DataRow dataRow = Data.NewRow();
			for (int i = 0;i<Data.Columns.Count;i++)
			{
				// Columns that do not allow nulls need a value before the row can be added, so
				// they get their default value or else zero.
				if (!Data.Columns[i].AllowDBNull)
				{
					Console.WriteLine(Data.Columns[i].ColumnName);
					if (Data.Columns[i].DefaultValue != DBNull.Value)
						dataRow[i] = Data.Columns[i].DefaultValue;
					else
						dataRow[i] = 0;
				}
			}

			Data.Rows.Add(dataRow);
			// Points the cursor at the single new row, which is row zero.
			Cursor = Data.Rows.Count - 1;

			// create new records for all children
			for (int i=0;i<Tables.Count;i++)
			{
				Table t = Tables[i] as Table;	
				t.NewRecord();
			}
			IsNewRow = true;
			NewRowSaved = false;
		}

		public void Query(string Filter)
		{
			this.Loaded = true;
			string sql = "SELECT * FROM " + tableName;
			if (Filter != "") sql += " WHERE " + Filter;
			// Resets the cursor so that CurrentRow starts at the first result.
			Cursor = -1;
			Data = Managers.DataManager.Query(sql);
			Data.TableName = tableName;
			Data.PrimaryKey = new DataColumn[]{Data.Columns[Data.Columns.IndexOf(primaryKey)]}; 
			IsNewRow = false;
			NewRowSaved = false;
			// Child data belonged to the old parent row, so the children are cleared and load
			// again later through Load.
			UnLoadAll();
		}

		public void UnLoadAll()
		{
			for (int i=0;i<Tables.Count;i++)
			{
				Table t = Tables[i] as Table;
				t.UnLoad();
				t.UnLoadAll();
			}
		}

		public void UnLoad()
		{
			Data = null;
			IsNewRow = false;
			this.Loaded = false;
		}

		public void Load()
		{
			// Without a parent row there is no key to filter on, so the table keeps whatever data
			// it had.
			if (Parent == null || Parent.CurrentRow == null) return;

			DataRow parentRow = Parent.CurrentRow;
			Relation relation = this.Relation;
			string sql = "";
			sql = "SELECT * FROM " + tableName + " WHERE " + relation.ChildField + " = " + parentRow[relation.ParentField].ToString();
			Data = Managers.DataManager.Query(sql);
			if (Data.Rows.Count == 0)
			{
				// A parent with no matching child rows gets a blank child record instead, so
				// controls still have a row to bind to.
				NewRecord();
			}
			else
			{
				Data.TableName = this.tableName;
				if(Data.Columns.Count==0)
				{
					NewRecord();
				}
				else
				{
					Data.PrimaryKey = new DataColumn[]{Data.Columns[Data.Columns.IndexOf(this.primaryKey)]}; 
				}
				Loaded = true;
			}			
		}

		public void ConsolidateData(IDataManager DM)
		{
			XmlNode table = Managers.ModuleInventory.Node.ReturnNode("Table",this.TableName);
			XmlNode dataRows = table.ReturnNodeByType("Rows");
			if (dataRows == null) return;
			foreach(XmlNode row in dataRows.Nodes)
			{
				DM.ReconcileTableData(this, row);
			}
		}

		public void ConsolidateStructure(IDataManager DM)
		{
			XmlNode table = Managers.ModuleInventory.Node.ReturnNode("Table",this.TableName);
			// Starts with every field in the database; fields the module still declares are
			// removed from this list as they are matched.
			ArrayList dbFields = DM.ReturnFieldList(this);
			foreach(XmlNode tableField in table.Nodes)
			{
				if (tableField.Type == "Field")
				{
					Field modField = Fields[tableField.Name] as Field;
					Console.WriteLine("\tProcessing Field: " + modField.Name);
					if (DM.FieldExists(modField))
					{
						// the field exists in the database, so see if they're the same
						Field foundField = null;
						foreach(Field dbField in dbFields)
						{
							if (dbField.Name == modField.Name)
							{
								foundField = dbField;
								break;
							}
						}
						// compare fields
						DM.ReconcileField(foundField, modField);
						// remove the database field from the field list, leaving only fields marked for removal
						dbFields.Remove(foundField);
					}
					else
					{
						// the field doesn't exist, so create it
						Console.WriteLine("\tCreating Field: " + modField.Name);
						DM.CreateField(modField);
					}
				}
			}
			// all remaining fields in the dbFields collection are no longer used by any modules
			// therefore remove them
			foreach(Field removeField in dbFields)
			{
				Console.WriteLine("\tRemoving Field: {0}",removeField.Name);
				DM.DeleteField(removeField);
			}
		}

		public void GatherControlData(Control Control)
		{
			if (CurrentRow != null)
				ControlManager.ReturnDataIntoDataRow(Control.Controls, this.CurrentRow);
			foreach (Table t in Tables)
			{
				t.GatherControlData(Control);
			}
		}

		public void PopulateControlData(Control Control)
		{
			// Unloaded tables are loaded through their parent relation first; a root table with no
			// data gets no load here.
			if (!Loaded) Load();
			ControlManager.PopulateControlCollection(Control.Controls, this.CurrentRow);
			foreach (Table t in Tables)
			{
				t.PopulateControlData(Control);
			}
		}

	}
}
