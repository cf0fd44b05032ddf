/*
 * Extends Field with two string properties, RealTableName and RealFieldName, each kept in a
 * private field that starts as an empty string rather than null.
 */
using System;

namespace Renlabex.Reports.Generation
{
  /// <summary>
  /// Summary description for DbField.
  /// </summary>
  [Serializable]
  public class DbField : Field
  {
    private string realTableName = "";
    private string realFieldName = "";

    public DbField() { }

    public string RealTableName
    {
      get
      {
        return this.realTableName;
      }
      set
      {
        this.realTableName = value;
      }
    }

    public string RealFieldName
    {
      get
      {
        return this.realFieldName;
      }
      set
      {
        this.realFieldName = value;
      }
    }
  }
}
