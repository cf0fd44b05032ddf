/*
 * Holds income-transaction filter settings and turns them into SQL. SqlQuery builds a condition
 * string from the date range, funds, batch, claim number, lodgement number, the sundry and
 * claimable flags and the record id. GetData puts that string after a SELECT that joins funds, and
 * optionally ledgers through journal summaries, and runs it through DataManager each time
 * TransactionData is read. Numeric inputs pass through Number before being spliced in.
 * SerializedSettings and FromSerializedString round-trip the object with BinaryFormatter, and
 * reading back uses a binder that rejects type names other than the two criteria classes.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Renlabex.Omega.Controls {
	using static Renlabex.Omega.Core.Managers;
  /// <summary>
  /// A date range chosen for the income criteria
  /// </summary>
  [Serializable]
  public class DateRangeValues {
    /// <summary>
    /// Only the date parts reach SqlQuery, through ToShortDateString; the times are fixed there to
    /// 00:00:00 and 23:59:59.
    /// </summary>
    public DateTime fromDate;
    public DateTime toDate;
    public string dateType = "";
    public bool customDate = false;

    public DateRangeValues() {
    }
  }

  /// <summary>
  /// The income criteria that has been selected when the user
  /// presses refresh
  /// </summary>
  [Serializable]
  public class SelectedIncomeCriteria {
    /// <summary>
    /// When this is null, SqlQuery adds no date condition.
    /// </summary>
    private DateRangeValues dateValues;

    public string Batch {
      get { return batch; }
      set { batch = value; }
    }

    public string RecordID {
      get { return recordId; }
      set { recordId = value; }
    }

    private string batch = "";
    private string recordId = "";

    public string LodgementNumber {
      get { return lodgementNumber; }
      set { lodgementNumber = value; }
    }
    private string lodgementNumber = "";

    public string Funds {
      get { return funds; }
      set { funds = value; }
    }
    /// <summary>
    /// "0" and the empty string both mean no fund filter. A leading ':' or a comma marks a list of
    /// funds.
    /// </summary>
    private string funds = "0";

    public bool HideDateTab {
      get { return hideDateTab; }
      set { hideDateTab = value; }
    }
    private bool hideDateTab = false;
    public DateRangeValues DateValues {
      get { return dateValues; }
      set { dateValues = value; }
    }

    private DataTable GetData() {
      DataTable transactionData;
      string transactionSql = "SELECT tblTransaction.*, tblFund.fund_name, tblFund.fund_priority FROM tblTransaction " +
        "LEFT JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE ";

      // Adds the ledger title and code by going from the transaction to its journal summary and
      // then to that summary's credit ledger.
      if (joinToLedgers) {
        transactionSql = "SELECT tblTransaction.*, tblFund.fund_name, tblFund.fund_priority, tblLedger.ledger_title, tblLedger.ledger_code " +
          "FROM tblTransaction " +
          "LEFT JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id " +
          "LEFT JOIN tblLedger ON tblJournalSummary.credit_ledger = tblLedger.ledger_id " +
          "LEFT JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE ";
      }

      string conditions = SqlQuery;
      // An empty condition string becomes 1 = 1, so the trailing WHERE still has a valid clause.
      transactionSql += conditions.Length > 0 ? conditions : "1 = 1";

      transactionData = DataManager.Query(transactionSql);


      return transactionData;
    }

    public bool JoinToLedgers {
      get { return joinToLedgers; }
      set { joinToLedgers = value; }
    }

    /// <summary>
    /// Runs a new query on every read, so callers that need one result should keep the returned
    /// table.
    /// </summary>
    public DataTable TransactionData {
      get { return GetData(); }
    }


    public string SqlQuery {
      get {
        string sql = "";
        string dateSql = "";
        string generalSql = "";

        if (DateValues != null) {
          dateSql = "AND tblTransaction.trans_date " + 
            "> = '" + DateValues.fromDate.ToShortDateString() + " 00:00:00' AND " +
            "tblTransaction.trans_date < = '" + DateValues.toDate.ToShortDateString() + " 23:59:59' ";
          generalSql += dateSql;
        }

       
   
          // For example, ":3,4" and "3,4" both give "AND trans_fund IN ( 3,4 )", and "7" gives
          // "AND trans_fund = 7".
          if (funds != "0") {
          if (funds.Length > 0) {
            if (funds[0].ToString() == ":") {
                generalSql += "AND trans_fund IN ( " + NumberList(funds.Substring(1)) + " )";
            } else {
              if (funds.Contains(",")) {
                  generalSql += "AND trans_fund IN ( " + NumberList(funds) + " )";
              } else {
                  generalSql += "AND trans_fund = " + Number(funds);
              }

            }
          }
        }

        // For batch and claim number, "" and "0" both mean no filter.
        if ((batch != "") && (batch != "0"))
          generalSql += "AND trans_batch = " + Number(batch);

        if ((claimNumber != "") && (claimNumber != "0"))
          generalSql += "AND gift_aid_report_no = " + Number(claimNumber);

        // The lodgement value is quoted with its single quotes doubled; for example, a'b becomes
        // 'a''b'.
        if ((lodgementNumber != "") && (lodgementNumber != "0"))
          generalSql += "AND trans_batch IN ( " +
            "SELECT batch_number FROM tblBatch " +
            "WHERE batch_lodgement = '" + (lodgementNumber ?? "").Replace("'", "''") + "')";

        // The flags are independent, so setting both of a pair adds both conditions.
        if (filterNonSundry) generalSql += " AND fund_sundry = 0";
        if (filterSundry) generalSql += " AND fund_sundry = 1";
        if (filterClaimable) generalSql += " AND trans_claimable = 1";
        if (filterNonClaimable) generalSql += " AND trans_claimable = 0";

        if (!string.IsNullOrEmpty(recordId))
          generalSql += " AND tblTransaction.record_id = " + Number(recordId);

        // Drops the first four characters, which removes the leading "AND " or " AND". With only
        // funds ":3,4", the result is "trans_fund IN ( 3,4 )".
        if (generalSql.Length > 0) generalSql = generalSql.Substring(4);
        sql += generalSql;

        return sql;
      }
    }

    /// <summary>
    /// Trims and parses as a long, then writes the value in invariant culture; " 12 " becomes "12".
    /// Non-integer text throws FormatException, and values outside the long range throw
    /// OverflowException.
    /// </summary>
    private static string Number(string value) {
      return long.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Normalises each comma-separated part; "3, 4" becomes "3,4". An empty part throws
    /// FormatException.
    /// </summary>
    private static string NumberList(string values) {
      string[] parts = values.Split(',');
      for (int i = 0; i < parts.Length; i++)
        parts[i] = Number(parts[i]);
      return string.Join(",", parts);
    }

    #region UI Flags and Tags
    private bool joinToLedgers = false;
    #endregion;


    public string ClaimNumber {
      get { return claimNumber; }
      set { claimNumber = value; }
    }

    public bool UseTaxPayer {
      get { return useTaxPayer; }
      set { useTaxPayer = value; }
    }

    private string claimNumber = "";
    private bool useTaxPayer = false;
    private bool filterNonSundry = false;

    public bool FilterNonSundry {
      get { return filterNonSundry; }
      set { filterNonSundry = value; }
    }

    public bool FilterSundry {
      get { return filterSundry; }
      set { filterSundry = value; }
    }

    public bool FilterClaimable {
      get { return filterClaimable; }
      set { filterClaimable = value; }
    }

    public bool FilterNonClaimable {
      get { return filterNonClaimable; }
      set { filterNonClaimable = value; }
    }
    private bool filterSundry = false;

    private bool filterClaimable = false;
    private bool filterNonClaimable = false;

    /// <summary>
    /// Converts class to a serialized array
    /// </summary>
    /// <returns>A byte array serialized with a BinaryFormatter</returns>
    public byte[] SerializedSettings() {
      // Serializes the whole object graph, including DateValues; both classes carry the
      // Serializable attribute that this requires.
      MemoryStream memoryStream = new MemoryStream();
      BinaryFormatter serializer = new BinaryFormatter();
      serializer.Serialize(memoryStream, this);
      byte[] serializedData = memoryStream.ToArray();
      memoryStream.Close();

      return serializedData;
    }

    public static SelectedIncomeCriteria FromSerializedString(object settings) {
      System.Diagnostics.Debug.Assert(settings != null, "settings != null");

      // The cast is outside the try, so a non-byte-array argument throws InvalidCastException
      // directly; a null argument passes the cast and reaches the null check below.
      byte[] bytes = (byte[])settings;

      System.Diagnostics.Debug.Assert(bytes != null, "bytes != null");

      System.Diagnostics.Debug.Assert(bytes.Length > 0, "bytes.Length > 0");

      if (bytes == null) throw new Exception();          
      if (bytes.Length < 0) throw new Exception();

      SelectedIncomeCriteria settingsCast = new SelectedIncomeCriteria();
      MemoryStream memoryStream = new MemoryStream(bytes);
      
      try {
        BinaryFormatter deserializer = new BinaryFormatter();
        deserializer.Binder = new CriteriaBinder();
        // A deserialization failure, a rejected type or a root object of another type reaches
        // callers as a plain Exception.
        settingsCast = (SelectedIncomeCriteria)deserializer.Deserialize(memoryStream);
      }
      catch (SerializationException) {
        throw new Exception();
      }
      catch (InvalidCastException) {
        throw new Exception();
      }
      finally {
        memoryStream.Close();
      }

      return settingsCast;
    }

    /// <summary>
    /// Only allows the criteria types to be read back from stored settings
    /// </summary>
    private sealed class CriteriaBinder : SerializationBinder {
      /// <summary>
      /// Returning null for the two allowed names leaves type loading to the formatter's default
      /// binding; any other name throws SerializationException, which FromSerializedString catches
      /// and rethrows.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName) {
        if (typeName == typeof(SelectedIncomeCriteria).FullName || typeName == typeof(DateRangeValues).FullName)
          return null;
        throw new SerializationException("Unexpected type in stored criteria: " + typeName);
      }
    }
  }
}
