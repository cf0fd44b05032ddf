using System;

namespace Renlabex.Reports.Generation {
    /// <summary>
    /// Stores information about joins between tables. If you create your own custom field
    /// that requires data from a table that hasn't been joined by another field, use 
    /// this object to join that table.
    /// </summary>
    [Serializable()]
    public class JoinInformation {
        private bool mandatory = false;
        private string tableName = "";
        private string childField = "";
        private string parentField = "";
        private string parentTable = "";
        /// <summary>
        /// Inserted verbatim before " JOIN", so it must be a join keyword such as LEFT.
        /// </summary>
        private string joinType = "INNER";
        private string tableAlias = "";

        public bool Mandatory {
            get {
                return mandatory;
            }
            set {
                mandatory = value;
            }
        }

        public string TableName {
            get {
                return tableName;
            }
            set {
                tableName = value;
            }
        }

        public string ChildField {
            get {
                return childField;
            }
            set {
                childField = value;
            }
        }

        public string ParentField {
            get {
                return parentField;
            }
            set {
                parentField = value;
            }
        }

        public string ParentTable {
            get {
                return parentTable;
            }
            set {
                parentTable = value;
            }
        }

        public string JoinType {
            get {
                return joinType;
            }
            set {
                joinType = value;
            }
        }

        public string TableAlias {
            get {
                return tableAlias;
            }
            set {
                tableAlias = value;
            }
        }

        /// <summary>
        /// An empty alias means the table is referenced by its own name.
        /// </summary>
        public string Alias {
            get {
                if (tableAlias == "")
                    return tableName;
                else return tableAlias;
            }
        }

        /// <summary>
        /// The AS clause is added only when an alias is set, so it agrees with what Alias returns.
        /// </summary>
        public string JoinAs {
            get {
                if (tableAlias == "") {
                    return tableName;
                } else {
                    return tableName + " AS " + tableAlias;
                }
            }
        }

        /// <summary>
        /// Return the string for the joins, to append to the end of the join clause of the
        /// generation string.
        /// </summary>
        public virtual string ReturnJoin() {
            // The leading space lets this be appended straight onto the join clause. The child
            // side uses Alias, so Orders aliased o joined to Customers.Id gives " INNER JOIN
            // Orders AS o ON Customers.Id = o.CustomerId".
            return " " + joinType + " JOIN " + JoinAs + " ON " + parentTable + "." + parentField + " = " +
                Alias + "." + childField;
        }

    }
}
