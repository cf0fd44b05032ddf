/*
 * Builds and runs a record search described by a tree of XmlNode objects. RecordSearch collects
 * RecordType children as RecordSearchRecordType objects and Input children as named inputs. The
 * caller fills each input's Value and then calls Search, which rebuilds the shared result table.
 * For each record type in order, Search has it turn the inputs into a SELECT, runs that through
 * DataManager.Query and appends the rows with MapResults. The OrderBy set on RecordSearch is
 * copied to every record type just before its query is built.
 */
namespace Renlabex.Omega.Controls 
{
	using static Renlabex.Omega.Core.Managers;
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Collections;

    using Renlabex.Omega.Core;
    using Renlabex.Omega.Core.General;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Value starts null and must be set before Search, since CreateSearchString splits it on
    /// spaces.
    /// </summary>
    public class RecordSearchInput
    {
        public RecordSearchInput(string Name)
        {
            this.Name = Name;
        }
        public string Name;
        public string Value;
    }

    public class RecordSearch
    {
        private string s_orderBy = "";
        public string OrderBy { get { return s_orderBy; } set { s_orderBy = value; } }

        public ArrayList RecordTypes = new ArrayList();
        public ArrayList Inputs = new ArrayList();
        private DataTable data;
        public XmlNode XMLData;
        /// <summary>
        /// Children whose Type is neither RecordType nor Input are ignored.
        /// </summary>
        public RecordSearch(XmlNode Node)
        {
            XMLData = Node;

            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                XmlNode node = Node.Nodes[i];
                
                if (node.Type == "RecordType")
                {
                    RecordTypes.Add(new RecordSearchRecordType(node));
                }

                if (node.Type == "Input")
                {
                    Inputs.Add(new RecordSearchInput(node.Name));
                }              
            }
        }

        public DataTable SearchResults
        {
            get
            {
                return data;
            }
        }

        /// <summary>
        /// Each call replaces the previous results; rows from all record types end up in one table,
        /// in RecordTypes order.
        /// </summary>
        public void Search()
        {
            data = ReturnOutputDataTable();

            for (int i = 0; i < RecordTypes.Count; i++)
            {
                RecordSearchRecordType rsrt = RecordTypes[i] as RecordSearchRecordType;
                rsrt.OrderBy = s_orderBy;
                string RecordType = Managers.DataManager.ReturnValue("SELECT record_table FROM tblRecordType WHERE record_type_id = " + rsrt.RecordType).ToString();
                string Criteria = rsrt.CreateSearchString(Inputs);

                DataTable results = Managers.DataManager.Query(Criteria);
                rsrt.MapResults(data, results);                

            }
        }

        /// <summary>
        /// Columns are named from the Field property of each child of the top-level Output node,
        /// plus record_type. MapResults fills a column only where a record type's As alias equals
        /// one of these names, so the two must agree. record_type matches the alias that is added
        /// for every record type.
        /// </summary>
        public DataTable ReturnOutputDataTable()
        {
            DataTable dt = new DataTable();
            XmlNode output = XMLData.ReturnNode("Output", "Output");

            for (int i = 0; i < output.Nodes.Count; i++)
            {
                XmlNode outputfield = output.Nodes[i];
                string alias = outputfield.Properties["Field"].ToString();

                dt.Columns.Add(alias);
            }

            dt.Columns.Add("record_type");

            return dt;
        }
    }

        public class RecordSearchRecordType
        {
            public ArrayList Fields = new ArrayList();
            public XmlNode Output;
            public ArrayList Data = new ArrayList();
            public XmlNode XMLData;

            public string RecordType;

            private string s_orderBy = "";
            public string OrderBy { get { return s_orderBy; } set { s_orderBy = value; } }

            private string s_extraCriteria = "";
            public string ExtraCriteria { get { return s_extraCriteria; } set { s_extraCriteria = value; } }
               

            /// <summary>
            /// Each Output child gets an extra node selecting tblRecord.record_type as record_type,
            /// added to the caller's tree itself, so the type of every row reaches the record_type
            /// result column. RecordType is the id looked up from the node's Value property, and it
            /// is placed unquoted into the SQL text.
            /// </summary>
            public RecordSearchRecordType(XmlNode Node)
            {
                XMLData = Node;
                RecordType = ControlManager.RecordTypes[Node.Properties["Value"].ToString()];
                foreach (XmlNode child in Node.Nodes)
                {
                    if (child.Type == "Field")
                        Fields.Add(child);
                    if (child.Type == "Output")
                    {
                        Output = child;
                        XmlNode otn = new XmlNode();
                        otn.Type = "Secondary";
                        otn.Properties = new System.Collections.Generic.Dictionary<string, string>();
                        otn.Properties["Field"] = "tblRecord.record_type";
                        otn.Properties["As"] = "record_type";
                        Output.Nodes.Add(otn);
                    }
                }
            }

            /// <summary>
            /// Properties is a Dictionary, so a missing key throws and the catch keeps the default.
            /// Expression falls back to "Equals" and Field to an empty string. The passed word is
            /// kept unless the node has its own Value, which then replaces it.
            /// </summary>
            private string CreateFieldSearchString(XmlNode Node, string Value)
            {
                string expression = "Equals";
                
                try                {
                    expression = Node.Properties["Expression"].ToString();
                    
                }
                catch (Exception) { }

                try
                {
                    Value = Node.Properties["Value"].ToString();
                }
                catch (Exception) { }
                
                string fieldfunction = "";
                try
                {
                    fieldfunction = Node.Properties["Field"].ToString();
                }
                catch (Exception) { }

                string result = Managers.DataManager.ReturnExpressionAsString(fieldfunction, Value, Service.SqlExpressionFromString(expression));
                return result;
            }

            /// <summary>
            /// Returns the value of the first input with a matching name, or an empty string when
            /// none matches.
            /// </summary>
            public string GetSearchValue(ArrayList Inputs, string Input)
            {
                for (int i = 0; i < Inputs.Count; i++)
                {
                    RecordSearchInput rsi = Inputs[i] as RecordSearchInput;
                    if (rsi.Name == Input)
                    {
                        return rsi.Value;
                    }
                }
                return "";
            }

            /// <summary>
            /// For each input, every space-separated word becomes a group that ORs the conditions
            /// of each Field child bound to that input, tied to this record type, and the groups
            /// are ANDed. Example: words w1 and w2, fields f and g, type 3 give ((f=w1 OR g=w1) AND
            /// record_type = 3) AND ((f=w2 OR g=w2) AND record_type = 3), wrapped in outer
            /// parentheses. Every Field child needs an Input property, and the preference values
            /// must parse as bool.
            /// </summary>
            public string CreateSearchString(ArrayList Inputs)
            {
                string results = "";
                bool showNonMembers = false;
                if (ClientPreferences.ContainsKey("showNonMembers"))
                    showNonMembers = bool.Parse(ClientPreferences["showNonMembers"]);

                bool showInactive = false;
                if (ClientPreferences.ContainsKey("showInactive"))
                    showInactive = bool.Parse(ClientPreferences["showInactive"]);

               

                foreach (RecordSearchInput rsi in Inputs)
                {
                    string InputName = rsi.Name;
                    string InputValue = rsi.Value;


                    // Consecutive spaces, or an empty Value, give empty words, and these still
                    // produce conditions.
                    string[] words = InputValue.Split(' ');
                    foreach (string word in words)
                    {
                        string RowResults = "((";
                        foreach (XmlNode child in Fields)
                        {
                            if (child.Properties["Input"].ToString() == InputName)
                            {
                                
                                RowResults += CreateFieldSearchString(child, word) + " OR ";
                            }
                        }
                        // A length of 2 means only "((" was written because no field uses this
                        // input, so the word adds nothing; otherwise the trailing " OR " (4
                        // characters) is cut.
                        if (RowResults.Length > 2)
                        {
                            RowResults = RowResults.Substring(0, RowResults.Length - 4);
                            results += RowResults + ") AND record_type = " + RecordType + ") AND ";
                        }
                    }
                }

                if (!showInactive)
                    results += " record_inactive <> 1 AND ";

                // Cuts the trailing " AND " (5 characters). With no groups and inactive records
                // shown, "1 = 1" matches every record.
                if (results.Length > 0)
                {
                    results = "(" + results.Substring(0, results.Length - 5) + ")";
                }
                else
                    results = "1 = 1";

                string Table = Managers.DataManager.ReturnValue("SELECT record_table FROM tblRecordType WHERE record_type_id = " + RecordType).ToString();
              
                // With a record table, the query starts there and left-joins tblRecord. With none,
                // it reads tblRecord alone, and ReturnOutputFields then keeps only tblRecord
                // fields.
                if (Table != "")
                {
                    results = "SELECT tblRecord.record_id, " + ReturnOutputFields(Table) + " FROM " + Table + 
                        " LEFT JOIN tblRecord ON tblRecord.record_id = " + Table + ".record_id WHERE " + results;
                }
                else
                    results = "SELECT tblRecord.record_id, " + ReturnOutputFields(Table) + " FROM tblRecord WHERE " + results;

                // Extra criteria are appended as raw SQL after the WHERE clause.
                if (s_extraCriteria.Length > 0)
                {
                    results += " " + s_extraCriteria;
                }

                // An OrderBy set here, as copied by RecordSearch.Search, wins over the Output
                // node's OrderBy property.
                if (OrderBy != "")
                {
                    results += " ORDER BY " + OrderBy;
                }
                else
                {
                    if (Output.Properties.ContainsKey("OrderBy"))
                    {
                        results += " ORDER BY " + Output.Properties["OrderBy"].ToString();
                    }
                }
                
                return results;
            }

            /// <summary>
            /// Keeps only Field values of the form table.column whose table is Table or tblRecord,
            /// joined by commas. Example: Table tblPerson with tblPerson.surname, tblAddress.town
            /// and tblRecord.record_type gives "tblPerson.surname,tblRecord.record_type".
            /// </summary>
            private string ReturnOutputFields(string Table)
            {
                string results = "";
                for (int i = 0; i < Output.Nodes.Count; i++)
                {
                    XmlNode outputfield = Output.Nodes[i];
                   
                    string field = outputfield.Properties["Field"].ToString();
                    string[] parts = field.Split('.');
                    if (parts.Length == 2)
                    {
                        string table = parts[0];
                        string fieldname = parts[1];

                        if (table == Table || table == "tblRecord")
                        {
                            results = results + field + ",";
                        }
                    }
                }
                if (results.Length > 0) results = results.Substring(0, results.Length - 1);

                return results;
            }

            /// <summary>
            /// Columns here use the As aliases, unlike RecordSearch.ReturnOutputDataTable, which
            /// uses the Field values.
            /// </summary>
            public DataTable ReturnOutputDataTable()
            {
                DataTable dt = new DataTable();
                for (int i = 0; i < Output.Nodes.Count; i++)
                {
                    XmlNode outputfield = Output.Nodes[i];
                    string alias = outputfield.Properties["As"].ToString();

                    dt.Columns.Add(alias);
                }

                return dt;
            }

            /// <summary>
            /// Result columns are found by the part after the last dot, so tblRecord.record_type is
            /// read from record_type and written to the column named by its As alias. Pairs missing
            /// either column are skipped, leaving DBNull, and a row is added for every result row.
            /// </summary>
            public void MapResults(DataTable Data, DataTable Results)
            {
                foreach (DataRow dr in Results.Rows)
                {
                    DataRow row = Data.NewRow();
                    for (int i = 0; i < Output.Nodes.Count; i++)
                    {
                        XmlNode outputfield = Output.Nodes[i];
                        string alias = outputfield.Properties["As"].ToString();
                        string field = outputfield.Properties["Field"].ToString();
                        string[] parts = field.Split('.');
                        if (Data.Columns.Contains(alias) && Results.Columns.Contains(parts[parts.Length - 1]))
                        {
                            row[alias] = dr[parts[parts.Length - 1]];
                        }
                    }
                    Data.Rows.Add(row);
                }
            }
            public void FetchUnknownData(DataTable Data)
            {


            }


        }

}
