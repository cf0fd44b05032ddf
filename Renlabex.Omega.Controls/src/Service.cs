/*
 * Static helpers that move data between WinForms controls and DataRow objects, build record SQL,
 * compute ages, format address blocks and fill combo boxes. PopulateControlCollection pushes
 * column values into controls whose Name matches a column, and ReturnDataIntoDataRow pulls them
 * back through ReturnControlData, so a form round-trips a row when its control names equal its
 * column names. Both choose behaviour by the control's exact runtime type name rather than its
 * inheritance, and both swallow per-control failures so one bad field does not stop the rest.
 * ReturnControl finds controls by name, and the combo helpers build bound lists that
 * SelectItemInCombo later matches by value. The only shared state is the static advanced search
 * form slot.
 */
using Renlabex.Omega.Core.Interfaces;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Data;
using Renlabex.Controls;
using System.Diagnostics;

namespace Renlabex.Omega.Controls {
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Helper Service class, provides quick common methods for application specific tasks
    /// </summary>
    public class Service {

        #region Advanced Search Form Functions

        /// <summary>
        /// The global advanced search form object, this can be used to create an advanced
        /// record search across the system.
        /// </summary>
        private static IAdvancedSearchForm advancedSearchForm = null;
        /// <summary>
        /// Process-wide slot shared by every caller; it stays null until some code assigns a form,
        /// so readers must allow for null.
        /// </summary>
        public static IAdvancedSearchForm AdvancedSearchForm {
            get {
                return advancedSearchForm;
            }
            set {
                advancedSearchForm = value;
            }
        }

        #endregion

        #region Record and Age Functions

        /// <summary>
        /// Builds a SQL prefix ending in "record_id = " that the caller completes by appending a
        /// record id. The record type must parse as a long, otherwise ArgumentException is thrown
        /// before any query runs.
        /// </summary>
        public static string ReturnRecordSelectionQuery(string RecordType) {
            long recordTypeId;
            if (!long.TryParse(RecordType, out recordTypeId))
                throw new ArgumentException("Invalid record type id", "RecordType");
            // Rows[0] below assumes the type exists; an id with no tblRecordType row makes that
            // indexer throw.
            DataTable dt = DataManager.Query("SELECT * FROM tblRecordType WHERE record_type_id = " + recordTypeId);
            DataRow dr = dt.Rows[0];

            string tableName = dr["record_table"].ToString();
            string recordIdField = dr["record_id_field"].ToString();

            // A type with a detail table joins it on tblRecord.id. Example: record_table
            // "tblPerson" and record_id_field "person_id" give "SELECT * FROM tblRecord INNER JOIN
            // tblPerson ON tblRecord.id = tblPerson.person_id WHERE tblRecord.record_id = "; an
            // empty record_table, including DBNull whose ToString is empty, queries tblRecord
            // alone.
            if (tableName != "")
                return "SELECT * FROM tblRecord INNER JOIN " + tableName + " ON tblRecord.id = " + tableName + "." + recordIdField + " WHERE tblRecord.record_id = ";
            else
                return "SELECT * FROM tblRecord WHERE record_id = ";
        }

        /// <summary>
        /// Returns whole years from DOB to today, or 0 when DOB is null or DateTime.Parse cannot
        /// read it under the current culture.
        /// </summary>
        public static int GetAge(string DOB) {
            int Age = 0;
            try {
                DateTime birthday = DateTime.Parse(DOB.ToString());
                // Subtracts one when this year's birthday has not yet come: born on the 15th of
                // June and checked in March 34 years later gives 34 - 1 = 33, while checked on
                // that 15th of June it gives 34. A 29 February birthday counts as not yet reached
                // on 28 February.
                if ((birthday.Month > DateTime.Today.Month) || (birthday.Month == DateTime.Today.Month && birthday.Day > DateTime.Today.Day)) {
                    Age = DateTime.Today.Year - birthday.Year;
                    Age--;
                } else Age = DateTime.Today.Year - birthday.Year;
            } catch (Exception) { return 0; }

            return Age;

        }

        /// <summary>
        /// This procedure will take a dataRow, join all the fields together that come under Address into a string separated by a CrLf - and populate
        /// a column called field with this data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fieldName"></param>
        public static void CreateAddressBlock(DataRow data, string fieldName, string prefix) {
            // Adds the target column on demand as a string column, which changes the schema of the
            // whole table, not just this row.
            if (!data.Table.Columns.Contains(fieldName)) data.Table.Columns.Add(fieldName, typeof(string));

            string Address = "";

            // Each non-empty part is followed by CRLF, so the block ends with a trailing line
            // break and is empty when every part is blank; DBNull parts read as empty and are
            // skipped. The prefix goes in front of each column name, so prefix "home_" reads
            // "home_record_address_house", and any missing column makes the indexer throw.
            if (data[prefix + "record_address_house"].ToString() != "") Address += data[prefix + "record_address_house"].ToString() + "\r\n";
            if (data[prefix + "record_address_1"].ToString() != "") Address += data[prefix + "record_address_1"].ToString() + "\r\n";
            if (data[prefix + "record_address_2"].ToString() != "") Address += data[prefix + "record_address_2"].ToString() + "\r\n";
            if (data[prefix + "record_address_town"].ToString() != "") Address += data[prefix + "record_address_town"].ToString() + "\r\n";
            if (data[prefix + "record_address_county"].ToString() != "") Address += data[prefix + "record_address_county"].ToString() + "\r\n";
            if (data[prefix + "record_address_postcode"].ToString() != "") Address += data[prefix + "record_address_postcode"].ToString() + "\r\n";
            if (data[prefix + "record_address_country"].ToString() != "") Address += data[prefix + "record_address_country"].ToString() + "\r\n";

            data[fieldName] = Address;

        }

        #endregion

        #region Object Support Routima
        /// <summary>
        /// Reads a public field, not a property, by name through reflection. Any failure, whether
        /// Obj is null, no public field has that name or GetValue fails, is rethrown as a plain
        /// Exception naming the field.
        /// </summary>
        public static object ReturnObjectField(string FieldName, object Obj) {
            try {
                Type ObjType = Obj.GetType();
                FieldInfo FieldData = ObjType.GetField(FieldName);
                return FieldData.GetValue(Obj);
            } catch (Exception) { throw new Exception("Could not get field " + FieldName + " - is it public?"); }
        }
        #endregion

        #region Control Functions

        /// <summary>
        /// Returns a control's value in the form ReturnDataIntoDataRow writes into a row: a string
        /// for text and list controls, a boxed bool for check boxes and radio buttons, a DateTime
        /// for date pickers, or null. Matching is on the exact runtime type name, so a subclass
        /// whose name is not listed falls through and yields null.
        /// </summary>
        public static object ReturnControlData(Control ctl) {
            string data = null;
            switch (ctl.GetType().Name) {
                case "ComboTree":
                case "LedgerChoiceComboTree":
                    ComboTree treeCombo = (ComboTree)ctl;
                    data = treeCombo.SelectedValue;
                    break;
                case "ComboList":
                case "FundComboList":
                    ComboList comboList = (ComboList)ctl;
                    data = comboList.SelectedValue;
                    break;
                case "NumericTextBox":
                    NumericTextBox nb = (NumericTextBox)ctl;
                    data = nb.Text;
                    break;
                case "TextBox":
                    TextBox textBox = (TextBox)ctl;
                    data = textBox.Text;
                    break;
                case "RenlabexCombo":
                    RenlabexCombo gCombo = (RenlabexCombo)ctl;
                    // With a DisplayMember set, the bound value is preferred, falling back to the
                    // typed text when nothing is selected.
                    if (gCombo.DisplayMember != null) {
                        if (gCombo.SelectedValue != null)
                            data = gCombo.SelectedValue.ToString();
                        else
                            data = gCombo.Text;
                    } else
                        data = gCombo.Text;
                    break;
                case "LedgerChoiceDropDown":
                case "BanksDropDown":
                case "CurrencyDropDown":
                case "ComboBox":
                    ComboBox combo = (ComboBox)ctl;
                    // An unbound combo yields its text; a bound one yields only its SelectedValue,
                    // and null when nothing is selected, with no fallback to text.
                    if (string.IsNullOrEmpty(combo.DisplayMember))
                        data = combo.Text;
                    else {
                        if (combo.SelectedValue != null)
                            data = combo.SelectedValue.ToString();
                        else
                            data = null;
                    }
                    break;
                case "CheckBox":
                    CheckBox checkbox = (CheckBox)ctl;
                    return (checkbox.Checked) ? true : false;
                case "RadioButton":
                    RadioButton radioButton = (RadioButton)ctl;
                    return (radioButton.Checked) ? true : false;
                case "RenlabexCalendarTextBox":
                    RenlabexCalendarTextBox dateCtl = (RenlabexCalendarTextBox)ctl;
                    // An unset date, held as DateTime.MinValue, returns null so the row gets
                    // DBNull; otherwise the date is formatted with the current culture's short
                    // date pattern.
                    if (dateCtl.date == DateTime.MinValue) return null;
                    else return dateCtl.Date.ToShortDateString();
                case "RecordSearchBox":
                    RecordSearchBox recordSearch = ctl as RecordSearchBox;
                    return recordSearch.RecordID;
                case "SmartDateTimePicker":
                case "DateTimePicker":
                    DateTimePicker dateTimePicker = ctl as DateTimePicker;
                    return dateTimePicker.Value;

            }
            return data;
        }

        /// <summary>
        /// This useful procedure looks into the Control collection and checks for a matching column name in the supplied data row, if it is 
        /// then the procedure checks the data type of the control, and then populates this control with the corrisponding data from the Data row
        /// </summary>
        /// <param name="controls">Control Collection (i.e. this,Controls)</param>
        /// <param name="data">Datarow containing data</param>
        public static void PopulateControlCollection(ICollection controls, DataRow data, bool Descend) {
            // Each control is handled on its own: only those whose Name equals a column are
            // assigned, and an exception from one control is swallowed so the loop continues.
            // Descent into children happens whether or not the parent matched.
            foreach (Control ctl in controls) {
                try {
                    string controlName = ctl.Name;
                    if (data.Table.Columns.Contains(controlName)) {

                        switch (ctl.GetType().Name) {
                            case "LedgerChoiceComboTree":
                            case "ComboTree": {
                                    ComboTree treeCombo = (ComboTree)ctl;
                                    treeCombo.SelectedValue = data[controlName].ToString();
                                    break;
                                }
                            case "FundsComboList":
                            case "FundComboList":
                            case "ComboList": {
                                    ComboList comboList = (ComboList)ctl;
                                    comboList.SelectedValue = data[controlName].ToString();
                                    break;
                                }
                            case "NumericTextBox":
                            case "TextBox": {
                                    // If reading the cell fails, the box is blanked rather than
                                    // keeping its old text.
                                    try {
                                        ctl.Text = data[controlName].ToString();
                                    } catch (Exception) {
                                        ctl.Text = "";
                                    }
                                    break;
                                }
                            case "RenlabexCombo": {
                                    RenlabexCombo gCombo = (RenlabexCombo)ctl;
                                    // Same rule as SelectItemInRenlabexCombo: without a
                                    // DisplayMember the value is shown as text, otherwise the raw
                                    // cell is used to select by bound value.
                                    if (gCombo.DisplayMember == null) {
                                        gCombo.Text = data[controlName].ToString();
                                    } else {
                                        gCombo.SelectedValue = data[controlName];
                                    }
                                    break;
                                }
                            case "LedgerChoiceDropDown":
                            case "CurrencyDropDown":
                            case "BanksDropDown":
                            case "ComboBox": {
                                    // Plain combo boxes select by string comparison against the
                                    // ValueMember; see SelectItemInCombo.
                                    SelectItemInCombo((ComboBox)ctl, data[controlName].ToString());
                                    break;
                                }
                            case "RadioButton": {
                                    RadioButton radioButton = (RadioButton)ctl;
                                    bool RadioButtonVal = radioButton.Checked;
                                    try {
                                        // Convert.ToBoolean on a string accepts only "True" or
                                        // "False" in any case; anything else, such as "1" or an
                                        // empty DBNull cell, throws and the button is cleared.
                                        RadioButtonVal = Convert.ToBoolean(data[controlName].ToString());
                                    } catch (Exception) {
                                        if (data.Table.Columns.Contains(controlName)) RadioButtonVal = false;
                                    }
                                    radioButton.Checked = RadioButtonVal; 
                                    break;
                                }
                            case "CheckBox": {
                                    CheckBox checkbox = (CheckBox)ctl;
                                    bool checkBoxVal = checkbox.Checked;
                                    try {
                                        // Same rule as the radio button: a value that is not
                                        // "True" or "False" leaves the box unchecked.
                                        checkBoxVal = Convert.ToBoolean(data[controlName].ToString());
                                    } catch (Exception) {
                                        if (data.Table.Columns.Contains(controlName)) checkBoxVal = false;
                                    }
                                    checkbox.Checked = checkBoxVal;
                                    break;
                                }
                            case "RenlabexCalendarTextBox": {
                                    RenlabexCalendarTextBox dateCtl = (RenlabexCalendarTextBox)ctl;
                                    dateCtl.Text = data[controlName].ToString();
                                    break;
                                }
                            case "RecordSearchBox": {
                                    RecordSearchBox recordSearch = ctl as RecordSearchBox;
                                    recordSearch.RecordID = data[controlName].ToString();
                                    break;
                                }
                            case "SmartDateTimePicker":
                            case "DateTimePicker": {
                                DateTimePicker dateTimePicker = ctl as DateTimePicker;
                                try {
                                    // An unparseable or empty value leaves the picker's current
                                    // Value unchanged rather than clearing it.
                                    dateTimePicker.Value = DateTime.Parse(data[controlName].ToString());
                                } catch (Exception) { }
                                break;
                            }
                            default:

                                break;
                        }
                    }
                } catch (Exception) { Debug.Assert(true, "Populate control could not handle null. Fix me"); }

                //check for subcontrols           
                if (Descend) {
                    // Recursion reaches nested panels and, because a TabControl's Controls holds
                    // its TabPages, the controls on every tab.
                    if (ctl.Controls.Count > 0) {
                        PopulateControlCollection(ctl.Controls, data, Descend);
                    }
                }

            }
        }

        /// <summary>
        /// Shows itemValue as text when the combo has no DisplayMember, otherwise selects the item
        /// whose bound value equals it.
        /// </summary>
        public static void SelectItemInRenlabexCombo(RenlabexCombo combo, string itemValue) {
            if (combo.DisplayMember == null) {
                combo.Text = itemValue;
            } else {
                combo.SelectedValue = itemValue;
            }
        }

        /// <summary>
        /// This function will examine a Combo Box, find the entry that has the corrisponding ValueMember and make it selected.
        /// </summary>
        /// <param name="combo">Combo box to search in</param>
        /// <param name="itemValue">Value Member to search for in combo</param>
        public static void SelectItemInCombo(ComboBox combo, string itemValue) {
            // Linear scan that stops at the first match; with no match the current selection is
            // left as it was. Bound rows compare their ValueMember cell as a string, so "5"
            // matches an int cell of 5, while other items compare their ToString.
            foreach (object item in combo.Items) {
                if (item is DataRowView) {
                    DataRowView dr = (DataRowView)item;
                    System.Console.WriteLine(dr.Row[combo.ValueMember].ToString() + "=" + itemValue);
                    if (dr.Row[combo.ValueMember].ToString() == itemValue) {
                        combo.Text = dr.Row[combo.DisplayMember].ToString();
                        // SelectedIndex is set after Text so the final selection is the matched
                        // item, located by its position in Items.
                        combo.SelectedIndex = combo.Items.IndexOf(item);
                        break;
                    }

                } else {
                    if (item.ToString() == itemValue) {
                        combo.Text = item.ToString();
                        combo.SelectedIndex = combo.Items.IndexOf(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a collection of controls, trawls them and populates the datarow with the corrisponding column headings of the control name.
        /// </summary>
        /// <param name="controls">Control Collection</param>
        /// <param name="Row">Row to return data into</param>
        /// <returns>Returns populated data row</returns>
        public static DataRow ReturnDataIntoDataRow(ICollection Controls, DataRow Row) {
            // Inverse of PopulateControlCollection: writes each control's value into the column
            // named after it, changes and returns the same Row instance, and recurses into
            // children at every level.
            foreach (Control ctl in Controls) {
                try {
                    object val = ReturnControlData(ctl);
                    // Null from ReturnControlData is turned into DBNull so the column stores a
                    // database null.
                    if (val == null) {
                        val = DBNull.Value;
                    }

                    string col = ctl.Name;
                    if (Row.Table.Columns.Contains(col)) {
                        // Numeric columns go through Double.Parse with NumberStyles.Any, which
                        // accepts thousands separators, currency symbols and parentheses under the
                        // current culture: "1,234.50" becomes "1234.5" before the row converts it.
                        // A DBNull value reads as empty, fails to parse, and the column keeps its
                        // previous value.
                        if (Row.Table.Columns[col].DataType.Name == "Double")
                            val = Double.Parse(val.ToString(), System.Globalization.NumberStyles.Any).ToString();

                        if (Row.Table.Columns[col].DataType.Name == "Decimal")
                            val = Double.Parse(val.ToString(), System.Globalization.NumberStyles.Any).ToString();
      
                        Row[col] = val;
                    }
                } catch (Exception x) {
                    if (ctl.Name == "person_dob") {
                        System.Console.WriteLine(x.Message);
                    }
                    //not that interested!
                }

                // Tab pages are walked here explicitly; because TabPages also sit in the
                // TabControl's Controls, the next block visits them again and writes the same
                // values a second time.
                if (ctl is TabControl) {
                    TabControl tCtl = ctl as TabControl;
                    foreach (TabPage pg in tCtl.TabPages) {
                        Row = ReturnDataIntoDataRow(pg.Controls, Row);
                    }
                }
                if (ctl.Controls.Count > 0) {
                    Row = ReturnDataIntoDataRow(ctl.Controls, Row);
                }
            }

            return Row;
        }

        /// <summary>
        /// Returns a Control from From by name
        /// </summary>
        /// <param name="ControlCollection"></param>
        /// <param name="ControlName"></param>
        /// <returns></returns>
        public static Control ReturnControl(ICollection ControlCollection, string ControlName) {
            // Without descent only the given level is searched, though TabControls at that level
            // still have their pages searched.
            return ReturnControl(ControlCollection, ControlName, false);

        }

        /// <summary>
        /// Depth-first search returning the first control whose Name matches exactly,
        /// case-sensitive, checking each control before its children; returns null when nothing
        /// matches.
        /// </summary>
        public static Control ReturnControl(ICollection ControlCollection, string ControlName, bool Descend) {
            foreach (object o in ControlCollection) {
                Control ctl = o as Control;
                if (ctl.Name == ControlName)
                    return ctl;

                // A control whose type name is exactly TabControl has its pages searched even when
                // Descend is false, and in that case its other children are not searched.
                if (o.GetType().Name == "TabControl") {
                    TabControl t = o as TabControl;
                    for (int i = 0; i < t.TabPages.Count; i++) {
                        TabPage p = t.TabPages[i];
                        Control X = ReturnControl(p.Controls, ControlName, Descend);
                        if (X != null) return X;
                    }
                } else {
                    if (Descend) {
                        Control X = ReturnControl(ctl.Controls, ControlName, true);
                        if (X != null) {
                            return X;
                        }
                    }
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// The SqlExpression a manifest names ("Equals", "Like", "StartsWith"...).
        /// </summary>
        public static Renlabex.Omega.Core.SqlExpression SqlExpressionFromString(string expression) {
            // The match is case-insensitive, so "startswith" and "StartsWith" give the same
            // member; an unknown name throws ArgumentException.
            return (Renlabex.Omega.Core.SqlExpression)Enum.Parse(typeof(Renlabex.Omega.Core.SqlExpression), expression, true);
        }

        #region Combo Box helper functions

        /// <summary>
        /// Generic procedure which will dump a select statement into a combobox.
        /// </summary>
        /// <param name="dataManager">DataManger object to query</param>
        /// <param name="keyField">Column name for Key Field</param>
        /// <param name="valField">Column name for display field</param>
        /// <param name="table">Table to perform select on</param>
        /// <param name="cmbCtl">Combbox control we want the data dumping into</param>
        /// <remarks>This routine uses the ValueMember for the Key Field</remarks>
        public static void PopulateComboFromTable(IDataManager dataManager, string keyField, string valField, string table, ComboBox cmbCtl) {
            // Rows come back sorted by the display column. DataSource is set first and then the
            // members, so the list shows valField while SelectedValue returns keyField, the value
            // SelectItemInCombo matches against.
            DataTable dt = dataManager.Query("SELECT " + keyField + "," + valField + " FROM " + table + " ORDER BY " + valField);
            cmbCtl.DataSource = dt;
            cmbCtl.DisplayMember = valField;
            cmbCtl.ValueMember = keyField;
        }

        public static DataTable ReturnBlankRowDataTable(DataTable sourceData) {
            return ReturnBlankRowDataTable(sourceData, " - Please Select - ");
        }

        /// <summary>
        /// Returns a new two-column table with a placeholder row first, key 0 and the given text,
        /// for combos that need a no-choice entry. Columns take the names of the first two source
        /// columns and are created as strings, so imported keys and values become text; a source
        /// with fewer than two columns throws.
        /// </summary>
        public static DataTable ReturnBlankRowDataTable(DataTable sourceData, string text) {
            DataTable dt = new DataTable();
            dt.Columns.Add(sourceData.Columns[0].ToString());
            dt.Columns.Add(sourceData.Columns[1].ToString());

            DataRow dr = dt.NewRow();
            dr[0] = 0;
            dr[1] = text;
            dt.Rows.Add(dr);

            // ImportRow copies values by column name, so only the first two source columns carry
            // over; the source table is left unchanged.
            foreach (DataRow row in sourceData.Rows) {
                dt.ImportRow(row);
            }

            return dt;
        }

        #endregion

    }
}
