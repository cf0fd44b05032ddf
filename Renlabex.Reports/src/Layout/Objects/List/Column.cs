/*
 * A column header label for a ListObject that records the field, table and width of one column,
 * and binds a template object into the list's first row. Assigning LinkedObject removes any
 * earlier linked object from Rows[0], then copies the list as data provider, the column width, the
 * fonts and the field and table names onto the new object before adding it. Because these values
 * are copied only at the moment of assignment, FieldName, TableName, ColumnWidth and the fonts
 * must be set before LinkedObject.
 */
using System.Collections.Generic;

namespace Renlabex.Reports.Layout.Objects.List
{
    public class Column : LabelObject
    {
        string fieldName;
        string tableName;
        float columnWidth = 0;
        ObjectBase linkedObject = null;
        ListObject list = null;


        public Column(ListObject list)
        {
            this.Text = "";
            this.list = list;

        }

        //this will be the list objects that will be copying over to the row
        public ObjectBase LinkedObject
        {
            get { return linkedObject; }
            set 
            {
                if (linkedObject != null)
                {//remove the existing link from the list
                    // Rows[0] must already exist; it is the row that every column's linked object
                    // lives in.
                    list.Rows[0].Remove(linkedObject);
                }
                linkedObject = value;

                // Assigning null throws a NullReferenceException here, after the old link has
                // already been removed.
                linkedObject.DataProvider = list;
                linkedObject.Width = this.ColumnWidth;
                linkedObject.Parent = list.Rows[0];
  

                if (linkedObject is TextObjectBase)
                {
                    (linkedObject as TextObjectBase).FontFamily = this.FontFamily;
                    (linkedObject as TextObjectBase).FontSize = this.FontSize;
                }
                if (linkedObject is FieldObject)
                {
                    (linkedObject as FieldObject).FieldName = this.FieldName;
                    (linkedObject as FieldObject).TableName = this.TableName;
                }
               
                list.Rows[0].Add(linkedObject);
            }
        }
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        public float ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }

    }
}
