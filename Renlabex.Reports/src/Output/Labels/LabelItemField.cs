/*
 * Describes one label item bound to a named data field and turns it into a layout field object
 * that reads that field from the "Labels" table. Prefix, suffix and blank-value text are held here
 * and copied onto the field object, and the item's text alignment is mapped to a string alignment.
 */
using System;
using System.Data.SqlClient;


namespace Renlabex.Reports.Output.Labels
{
    [Serializable()]
    public class LabelItemField : LabelItem
    {
        /// <summary>
        /// FieldName
        /// </summary>
        private string fieldName;
        public string FieldName
        {
            get { return this.fieldName; }
            set { this.fieldName = value; }
        }

        private string prefix;
        public string Prefix
        {
            get { return this.prefix; }
            set { this.prefix = value; }
        }

        private string suffix;
        public string Suffix
        {
            get { return this.suffix; }
            set { this.suffix = value; }
        }

        private string whenBlank;
        public string WhenBlank
        {
            get { return this.whenBlank; }
            set { this.whenBlank = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LabelItemField(string fieldName)
        {
            // Only the field name is set; prefix, suffix and blank text stay null until assigned.
            this.fieldName = fieldName;
        }

        /// <summary>
        /// Each read builds a new FieldObject from the item's current position and width, so
        /// changes made to a returned object are not kept here; its height is always 1000.
        /// </summary>
        internal override Renlabex.Reports.Layout.Objects.ObjectBase ReportObject
        {
            get
            {
                Renlabex.Reports.Layout.Objects.FieldObject field1 =
                    new  Renlabex.Reports.Layout.Objects.FieldObject();
                field1.X = this.X;
                field1.Y = this.Y;
                field1.Width = this.Width;
                field1.Height = 1000;
                field1.TableName = "Labels";
                field1.FieldName = fieldName;

                // Only "Left", "Centre" and "Right" match; any other value, null included, leaves
                // the field object's own default alignment in place.
                switch(this.HorizontalAlignment)
                {
                    case "Left":
                        field1.HorizontalAlignment =
                           System.Drawing.StringAlignment.Near;
                        break;
                    case "Centre":
                        field1.HorizontalAlignment =
                           System.Drawing.StringAlignment.Center;
                        break;
                    case "Right":
                        field1.HorizontalAlignment =
                           System.Drawing.StringAlignment.Far;
                        break;
                }

                field1.Prefix = prefix;
                field1.Suffix = suffix;
                field1.WhenBlank = whenBlank;  

                return field1;
            }
        }

        public override string ToString()
        {
            return fieldName;
        }
    }
}
