/*
 * Holds the table definitions read from the module XML and builds relation trees and join text
 * from RecordTree nodes. LoadTableStructure must fill the table definitions first, because tree
 * building clones entries by name from Server.relationshipManager.Tables. Built trees are cached
 * in RecordTrees under the module name and node name, and the same Table instance is returned on
 * later requests. Relationship data queries check each numeric id and escape the text value before
 * placing them in SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Renlabex.Omega.Controls.Core.SecurityManagement;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Server
{
    public class RelationshipManager : MarshalByRefObject, IRelationshipManager
    {
        public Hashtable ReportFieldMappings
        {
            get { return reportFieldMappings;}
            set { reportFieldMappings = value; }
        }

        public Hashtable Relationships = new Hashtable();

        public Hashtable RecordTrees = new Hashtable();

        private Hashtable reportFieldMappings = new Hashtable();

        public RelationshipManager()
        {
        }

        /// <summary>
        /// Returning null gives this remoting object no lease, so it stays alive for the life of
        /// the application domain instead of being released when a default lease expires.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Looks in the cache under "ModuleName:RelationSetName" first. The private builder stores
        /// its result under the found node's name, so later calls hit the cache when that name
        /// equals RelationSetName. Cached trees are shared rather than rebuilt, so a change one
        /// caller makes is seen by the next.
        /// </summary>
        public Table BuildRelationshipTree(string ModuleName, string RelationSetName)
        {
            if (RecordTrees.ContainsKey(ModuleName + ":" + RelationSetName))
            {
                return RecordTrees[ModuleName + ":" + RelationSetName] as Table;
            }
            else
            {
                XmlNode rTree = Renlabex.Omega.Core.Managers.ModuleInventory.Modules[ModuleName].Node.ReturnNode("RecordTree", RelationSetName);
                return BuildRelationshipTree(ModuleName, rTree);
            }
        }

        /// <summary>
        /// Recursively clones the table named by the node's Table attribute and renames the clone
        /// to the node name, so one table can appear several times in a tree under different names.
        /// Each child node adds a child table linked to this clone by a Relation built from the
        /// child's ParentField and ChildField attributes.
        /// </summary>
        private Table BuildRelationshipTree(string ModuleName, XmlNode tNode)
        {
            Table rootTable = Server.relationshipManager.Tables[tNode.Properties["Table"].ToString()];
            Table clonedRoot = rootTable.Clone();
            clonedRoot.Name = tNode.Name;


            for (int i = 0; i < tNode.Nodes.Count; i++)
            {
                Relation relation = new Relation();
                
                XmlNode node = tNode.Nodes[i];
                Table childTable = BuildRelationshipTree(ModuleName, node);
                childTable.Name = node.Name;
                childTable.Parent = clonedRoot;

                relation.ParentField = node.Properties["ParentField"].ToString();
                relation.ChildField = node.Properties["ChildField"].ToString();
                childTable.Relation = relation;

                clonedRoot.Tables.Add(childTable);
            }

            // Every subtree is cached as well, keyed by its own node name, so a child built here
            // also answers a later request for a relation set with that name.
            RecordTrees[ModuleName + ":" + tNode.Name] = clonedRoot;
            return clonedRoot;
        }

        /// <summary>
        /// Opens one parenthesis per direct child before the node name, then appends each child's
        /// query after LEFT JOIN, closed by its ParentField and ChildField. For A with leaf children
        /// B and C this gives "((A LEFT JOIN B ON A.pf = B.cf) LEFT JOIN C ON A.pf = C.cf)".
        /// </summary>
        public string BuildRelationQuery(XmlNode tNode)
        {
            string query = "";
            
            for (int i = 0; i < tNode.Nodes.Count; i++)
            {
                query += "(";
            }
            
            query += tNode.Name;

            for (int i = 0; i < tNode.Nodes.Count; i++)
            {
                XmlNode node = tNode.Nodes[i];

                query += " LEFT JOIN ";

                // A child that has children of its own returns its own bracketed join, so B with
                // child D embeds "(B LEFT JOIN D ON B.x = D.y)" inside A's join; a leaf returns
                // only its name.
                query += BuildRelationQuery(node);

                // ParentField and ChildField values are inserted exactly as written in the XML;
                // each closing parenthesis here matches one opened by the first loop.
                query += " ON " + tNode.Name + "." + node.Properties["ParentField"] + " = " + node.Name + "." + node.Properties["ChildField"] + ")";
            }
            return query;
        }

        #region IRelationshipManager Members

        private Dictionary<string, Table> tables = new Dictionary<string, Table>();
        public Dictionary<string, Table> Tables 
        {
            get { return tables; }
            set { tables = value; }
        }


        /// <summary>
        /// Clears and rebuilds the definitions from the Tables node of ModuleInventory.Node, so a
        /// second call replaces the tables instead of merging them. Each child node is a table: a
        /// Key attribute sets its primary key, and a StaticData attribute with any value marks it
        /// static. Only children of type Field become fields, and a repeated table name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        internal void LoadTableStructure()
        {
            tables.Clear();
            XmlNode XmlDoc = Renlabex.Omega.Core.Managers.ModuleInventory.Node.ReturnNode("Tables", "Tables");
            for (int i = 0; i < XmlDoc.Nodes.Count; i++)
            {
                XmlNode tableNode = XmlDoc.Nodes[i];
                Table newTable = new Table();
                if(tableNode.Properties.ContainsKey("Key"))
                    newTable.PrimaryKey = tableNode.Properties["Key"].ToString();
                if (tableNode.Properties.ContainsKey("StaticData"))
                    newTable.StaticData = true;
                newTable.TableName = tableNode.Name;
                for (int j = 0; j < tableNode.Nodes.Count; j++)
                {
                    Field newField;
                    XmlNode fieldNode = tableNode.Nodes[j];
                    if (fieldNode.Type == "Field")
                    {
                        newField = new Field();
                        newField.Name = fieldNode.Name;
                        // Maps the XML type name to a DbType and a CLR type; memo shares the
                        // string mapping and money shares the decimal one. A type name not listed
                        // here leaves both at the Field defaults, while XMLType still records the
                        // raw name.
                        switch (fieldNode.Properties["Type"].ToString())
                        {
                            case "binary":
                                newField.Type = DbType.Binary;
                                newField.SystemType = Type.GetType("System.Array");
                                break;
                            case "string":
                                newField.Type = DbType.String;
                                newField.SystemType = Type.GetType("System.String");
                                break;
                            case "number":
                                newField.Type = DbType.Int32;
                                newField.SystemType = Type.GetType("System.Int32");
                                break;
                            case "decimal":
                                newField.Type = DbType.Double;
                                newField.SystemType = Type.GetType("System.Double");
                                break;
                            case "boolean":
                                newField.Type = DbType.Boolean;
                                newField.SystemType = Type.GetType("System.Boolean");
                                break;
                            case "date":
                                newField.Type = DbType.Date;
                                newField.SystemType = Type.GetType("System.DateTime");
                                break;
                            case "memo":
                                newField.Type = DbType.String;
                                newField.SystemType = Type.GetType("System.String");
                                break;
                            case "money":
                                newField.Type = DbType.Double;
                                newField.SystemType = Type.GetType("System.Double");
                                break;
                            case "bignumber":
                                newField.Type = DbType.Double;
                                newField.SystemType = Type.GetType("System.Int64");
                                break;
                        }
                        newField.XMLType = fieldNode.Properties["Type"].ToString();

                        // Autonumber and Primary switch on when present, whatever their value.
                        // AllowNulls, ClearOnConvert, Index and CommonField are true only for the
                        // exact value "1", so "true" gives false. Priority goes through int.Parse
                        // and throws on text that is not an integer.
                        if (fieldNode.Properties.ContainsKey("Autonumber"))
                            newField.AutoNumber = true;
                        if (fieldNode.Properties.ContainsKey("Primary"))
                            newField.Primary = true;
                        if (fieldNode.Properties.ContainsKey("Size"))
                            newField.Size = fieldNode.Properties["Size"].ToString();
                        if (fieldNode.Properties.ContainsKey("ReportName"))
                            newField.ReportName = fieldNode.Properties["ReportName"].ToString();
                        if (fieldNode.Properties.ContainsKey("Priority"))
                            newField.Priority = int.Parse(fieldNode.Properties["Priority"].ToString());
                        if (fieldNode.Properties.ContainsKey("Default"))
                            newField.Default = fieldNode.Properties["Default"].ToString();
                        if (fieldNode.Properties.ContainsKey("AllowNulls"))
                            newField.AllowNulls = (fieldNode.Properties["AllowNulls"].ToString() == "1");
                        if (fieldNode.Properties.ContainsKey("ClearOnConvert"))
                            newField.ClearOnConvert = (fieldNode.Properties["ClearOnConvert"].ToString() == "1");
                        if (fieldNode.Properties.ContainsKey("Index"))
                            newField.Index = (fieldNode.Properties["Index"].ToString() == "1");
                        if (fieldNode.Properties.ContainsKey("CommonField"))
                            newField.CommonField = (fieldNode.Properties["CommonField"].ToString() == "1");
                        if (fieldNode.Properties.ContainsKey("ForeignKey"))
                            newField.ForeignKey = fieldNode.Properties["ForeignKey"];

                        newField.Parent = newTable;

                        newTable.Fields.Add(fieldNode.Name, newField);
                    }

                }
                this.tables.Add(newTable.TableName, newTable);
            }
        }

        #endregion





        /// <summary>
        /// Single quotes in the name are doubled before it goes into the SQL literal, so A'B is
        /// sent as A''B.
        /// </summary>
        public string GetRelationshipIDByName(string RelationshipName)
        {
            return Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT rel_id FROM tblRel WHERE rel_name = '" + EscapeSqlString(RelationshipName) + "'").ToString();
        }

        /// <summary>
        /// Returns only the FROM and WHERE part of a query over tblRelData, which needs a SELECT in
        /// front of it to run. Both ids go through SqlNumber, and an unknown relationship id throws
        /// DataException. When both sides share a record type, the record may sit in either column.
        /// Otherwise any type other than side A's selects rel_data_b. Example: rel 5 with types 1
        /// and 2 and record 9 of type 2 gives "FROM tblRelData WHERE rel_id = 5 AND rel_data_b =
        /// 9".
        /// </summary>
        public string SelectSimilarRelationshipsByRecord(string RelID, string RecordID)
        {
            string query = "";
            string relId = SqlNumber(RelID);
            string recordId = SqlNumber(RecordID);
            string recordType = Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT record_type FROM tblRecord WHERE record_id = " + recordId).ToString();
            DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblRel WHERE rel_id = " + relId);
            if (dt.Rows.Count == 0) {
                throw new DataException("Relationship not found.");
            }

            DataRow row = dt.Rows[0];

            string recordTypeA = row["record_type_a"].ToString();
            string recordTypeB = row["record_type_b"].ToString();

            if (recordTypeA == recordTypeB) {
                query = "FROM tblRelData WHERE rel_id = " + relId + " AND (rel_data_a = " + recordId + " OR rel_data_b = " + recordId + ")";
            } else {
                if (recordType == recordTypeA)
                    query = "FROM tblRelData WHERE rel_id = " + relId + " AND rel_data_a = " + recordId;
                else
                    query = "FROM tblRelData WHERE rel_id = " + relId + " AND rel_data_b = " + recordId;
            }

            return query;
        }

        /// <summary>
        /// Doubles each single quote for use inside a SQL string literal; null becomes the empty
        /// string.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts an optional sign and surrounding whitespace, parses with the invariant culture
        /// and returns the canonical digits, so " 042 " gives "42" and "-3" stays "-3". Null,
        /// decimals, thousands separators and values beyond the long range throw ArgumentException,
        /// so only digits and a sign reach the SQL text.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            if (value == null || !long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                throw new ArgumentException("Invalid numeric identifier: " + value);
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
