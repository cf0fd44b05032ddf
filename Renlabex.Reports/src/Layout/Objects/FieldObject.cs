/*
 * Shows the value of one column from the current row of a named table as text. GetData returns the
 * field name while the report is being designed, otherwise reads the column and hands it to
 * GetDataAsString. That method picks its formatting from GetFieldType, which uses FieldType when
 * set and the value's runtime type otherwise: Boolean and SByte print Yes or No, Decimal and
 * Double are rounded to two places, dates use CustomFormat or the short date, and DBNull becomes
 * empty text.
 */
using System;

using System.Data;

namespace Renlabex.Reports.Layout.Objects
{
  public class FieldObject : TextObjectBase
  {
    private string fieldName;
    private string tableName;
    /// <summary>
    /// When set, GetDataAsString switches and casts on this type instead of the value's own type.
    /// </summary>
    private Type fieldType;
    private bool useLongDate = false ;
    /// <summary>
    /// Empty means dates print as short dates; any other text is passed to DateTime.ToString as the
    /// format.
    /// </summary>
    private string customFormat = "";

    public FieldObject() : base()
    {
    }

    /// <summary>
    /// Get/Set the fieldname we should retrieve data from
    /// </summary>
    public string FieldName
    {
      get
      {
        return fieldName;
      }
      set
      {
        fieldName = value;
      }
    }

    /// <summary>
    /// Get/Set the tablename we should retrieve data from
    /// </summary>
    public string TableName
    {
      get
      {
        return tableName;
      }
      set
      {
        tableName = value;
      }
    }

    /// <summary>
    /// Get/Set the datatype of the field
    /// </summary>
    public Type FieldType
    {
      get
      {
        return fieldType;
      }
      set
      {
        fieldType = value;
      }
    }

    /// <summary>
    /// This method will return the value of the field.
    /// The datatype is determined by the fieldType
    /// that is set, or can be discovered.
    /// </summary>
    /// <returns></returns>
    public override object GetData()
    {
      if (BeingDesigned == true)
        return fieldName;
      else {
        // An empty field name gives empty text before any row is read.
        if(fieldName == "")
          return "";

        // Returned as is when the table has no column with this name.
        string data = @"Field Invalid";
        
        try
        {
          DataRow dataRow = this.GetCurrentRow(tableName);
          if (dataRow.Table.Columns.Contains(fieldName))
          {
            data = this.GetDataAsString(dataRow[fieldName]);
          }
        }
        catch (NullReferenceException)
        {
          // A null row, for example, ends up here and shows the field name instead of data.
          return fieldName;
        }
        
        // "None" counts as no field and gives empty text even after the lookup.
        if (fieldName == "None")
        {
          return "";
        }
        else
        { 
          return data;
        }
      }
    }

    private string GetDataAsString(object data)
    {
      string dataAsString;
      Type dataType = this.GetFieldType(data);
      // Matches on the type's short Name only, so any type called MySqlDateTime takes that case.
      switch (dataType.Name)
      {
        case "SByte":
          sbyte x = (sbyte)data;
          if(x !=0 )
            dataAsString = "Yes";
          else
            dataAsString = "No";
         return dataAsString;
        case "Boolean":
         
          if ((bool)data)
            dataAsString = "Yes";
         else
           dataAsString = "No";
          
         return dataAsString;
        case "String":
        case "Int32":
        case "Int64":
         return data.ToString();
        case "Decimal":
        case "Double":
         double dNum = 0.0d;
          double.TryParse(data.ToString(), out dNum);
          // Example: 3.14159 parses to 3.14159 and rounds to 3.14; text that fails to parse leaves
          // 0.
          dNum = Math.Round(dNum, 2);
           dataAsString = dNum.ToString();
           return dataAsString;
        case "MySqlDateTime":
          MySql.Data.Types.MySqlDateTime myDate = (MySql.Data.Types.MySqlDateTime)data;
          return myDate.GetDateTime().ToShortDateString();
        case "DateTime":
          // Reached with DBNull only when FieldType is DateTime, since otherwise DBNull takes its
          // own case.
          if(data is DBNull)
               return "";
          if(customFormat != "")
               return ((DateTime)data).ToString(customFormat);
          return ((DateTime)data).ToShortDateString();
        case "DBNull":
           return "";
        default:
         // Any other type, such as Single or Int16, prints "Invalid Type".
         return "Invalid Type";
      }
    }

    public bool UseLongDate
    {
        set { this.useLongDate = value; }
        get { return this.useLongDate; }
    }

    public string CustomFormat
    {
        set { this.customFormat  = value; }
        get { return this.customFormat ; }
    }

    /// <summary>
    /// If the fieldType is set we always use that,
    /// otherwise we determine the Type from the data
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private Type GetFieldType(object data)
    {
      if (fieldType != null)
        return fieldType;

      return data.GetType();
    }
  }
}
