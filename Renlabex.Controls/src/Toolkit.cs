/*
 * Static helpers for WinForms data-entry forms. They copy a DataRow's columns into controls whose
 * Name matches a column, read values back out as strings, and turn a control tree into the column
 * list and VALUES part of an SQL INSERT or the assignment list of an UPDATE. Controls are told
 * apart by the exact name of their runtime type, so a subclass is handled only where its type name
 * is listed. Insert building runs through the shared static fields and values strings, which
 * ReturnCollectionAsInsert clears, fills via ReturnCollectionAsFields, then trims and joins. The
 * remaining helpers select combo and tree items by value, compare types by name, and scale colors.
 */
namespace Renlabex.Controls
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing;
    using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Resources;
    using System.Data;


	public class Toolkit
	{
        /// <summary>
        /// Accumulators shared by every caller; filled by ReturnCollectionAsFields and cleared only
        /// by the five-argument ReturnCollectionAsInsert.
        /// </summary>
        private static String fields;
        private static String values;

		/// <summary>
		/// Private constructor: every member is static.
		/// </summary>
		private Toolkit()
		{
		}


        /// <summary>
        /// Recursive function to find tree node
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static System.Windows.Forms.TreeNode FindChildNode(System.Windows.Forms.TreeNode parent, String text)
        {
            // Pre-order search: the parent is tested before its children and the first match in
            // depth order is returned; null when nothing in the subtree matches.
            if (parent.Text == text)
                return parent;
            else
            {
                foreach (System.Windows.Forms.TreeNode tn in parent.Nodes)
                {
                    System.Windows.Forms.TreeNode result = FindChildNode(tn, text);
                    if (result != null)
                        return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Select by node name
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="itemValue"></param>
        public static void SelectItemInComboTree(ComboTree tree, String itemValue)
        {
            System.Windows.Forms.TreeNode nodeFound = null;
            // Roots are searched in order and the first hit stops the scan; with no match the
            // current selection is kept.
            foreach (System.Windows.Forms.TreeNode tn in tree.TreeView.Nodes)
            {
                System.Windows.Forms.TreeNode result = FindChildNode(tn, itemValue);
                if (result != null)
                {
                    nodeFound = result;
                    break;
                }
            }
            if (nodeFound != null)
            {
                // Both the inner tree view's selection and the combo's own SelectedNode are set to
                // the found node.
                tree.TreeView.SelectedNode = nodeFound;
                tree.SelectedNode = nodeFound;
            }
        }

        /// <summary>
        /// Get string from datarow and populate into the controls in the collection
        /// </summary>
        /// <param name="controls">List of controls</param>
        /// <param name="data">Source of data</param>
        /// <param name="Descend">Recurse into this control?</param>
        public static void PopulateControlCollection(System.Collections.ICollection controls, DataRow data, bool Descend)
        {
            // Each control whose Name equals a column of the row's table gets that column's value;
            // controls without a matching column are skipped but still descended into.
            foreach (Control ctl in controls)
            {
                // A failure on one control is caught here, so the rest of the collection is still
                // filled.
                try
                {
                    String name = ctl.Name;
                    if (data.Table.Columns.Contains(name))
                    {
                        // Matches on the runtime type's short name; listed subclass names are cast
                        // to their base type, and unlisted types are left untouched.
                        switch (ctl.GetType().Name)
                        {
                            // The value is passed as text to SelectedValue.
                            case "LedgerChoiceComboTree":
                            case "ComboTree":
                                ComboTree tree = (ComboTree)ctl;
                                tree.SelectedValue = data[name].ToString();
                                break;

                            case "FundComboList":
                            case "ComboList":
                                ComboList list = (ComboList)ctl;
                                list.SelectedValue = data[name].ToString();
                                break;

                            case "NumericTextBox":
                            case "TextBox":
                                try
                                {
                                    // A DBNull column yields an empty string here.
                                    ctl.Text = data[name].ToString();
                                }
                                catch (Exception ex)
                                { ctl.Text = ""; }
                                break;

                            case "RenlabexCombo":
                                RenlabexCombo gc = (RenlabexCombo)ctl;
                                // Without a DisplayMember the combo gets the raw text; with one,
                                // SelectedValue is set from the column value itself rather than
                                // its string.
                                if (gc.DisplayMember == null)
                                {
                                    gc.Text = data[name].ToString();
                                }
                                else
                                    gc.SelectedValue = data[name];
                                break;

                            case "LedgerChoiceDropDown":
                            case "CurrencyDropDown":
                            case "BanksDropDown":
                            case "ComboBox":
                                // Selects by ValueMember column, or by item text, through
                                // SelectItemInCombo.
                                SelectItemInCombo((ComboBox)ctl, data[name].ToString());
                                break;

                            case "RadioButton":
                                RadioButton radioButton = (RadioButton)ctl;
                                bool radioChecked = radioButton.Checked;
                                try
                                {
                                    // Convert.ToBoolean on a string accepts only "True" or "False"
                                    // in any case; any other text, including the empty string from
                                    // a DBNull, throws and leaves the button unchecked.
                                    radioChecked = Convert.ToBoolean(data[name].ToString());
                                }
                                catch (Exception ex)
                                {
                                    if (data.Table.Columns.Contains(name))
                                        radioChecked = false;
                                }
                                radioButton.Checked = radioChecked;
                                break;

                            case "CheckBox":
                                CheckBox checkBox = (CheckBox)ctl;
                                bool chk = checkBox.Checked;
                                try
                                {
                                    // Same parsing as the radio button: anything but True or False
                                    // in text clears the box.
                                    chk = Convert.ToBoolean(data[name].ToString());
                                }
                                catch (Exception ex)
                                {
                                    if (data.Table.Columns.Contains(name))
                                        chk = false;
                                }
                                checkBox.Checked = chk;
                                break;

                            case "RenlabexCalendarTextBox":
                                RenlabexCalendarTextBox gctbx = (RenlabexCalendarTextBox)ctl;
                                gctbx.Text = data[name].ToString();
                                break;

                            case "SmartDateTimePicker":
                            case "DateTimePicker":
                                DateTimePicker picker = ctl as DateTimePicker;
                                try
                                {
                                    // Parsed with the current culture; text that does not parse
                                    // leaves the picker's value unchanged.
                                    picker.Value = DateTime.Parse(data[name].ToString());
                                }
                                catch (Exception ex)
                                {
                                    //No date found, or date is incorrectly formatted.
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Assert(true, "Populate control could not handle null. Fix me");
                }

                // Runs even when the control itself failed above, so nested containers are always
                // visited when Descend is set.
                if (Descend && ctl.Controls.Count > 0)
                {
                    PopulateControlCollection(ctl.Controls, data, Descend);
                }
            }
        }


        public static string ReturnControlData(Control ctl)
        {
            String val = null;
            // Only these exact type names produce a value; any other type, including subclasses
            // such as NumericTextBox, returns null, which the insert and update builders skip.
            switch (ctl.GetType().Name)
            {
                case "TextBox":
                    System.Windows.Forms.TextBox controlTextBox = (System.Windows.Forms.TextBox)ctl;
                    val = controlTextBox.Text;
                    break;

                case "ComboBox":
                    ComboBox combo = (ComboBox)ctl;
                    // With a DisplayMember set and Tag not "1", the bound SelectedValue is
                    // returned (null when nothing is selected); otherwise the displayed text.
                    if (combo.DisplayMember.ToString() != "" && Convert.ToString(combo.Tag) != "1" )
                    {
                        if (combo.SelectedValue != null)
                            val = combo.SelectedValue.ToString();
                        else
                            val = null;
                    }
                    else
                        val = combo.Text;
                    break;

                case "CheckBox":
                    CheckBox checkBox = (CheckBox)ctl;
                    // Checked maps to "1" and unchecked to "0".
                    return (checkBox.Checked == true ? "1" : "0");

                case "DateTimePicker":
                    System.Windows.Forms.DateTimePicker picker =
                        (System.Windows.Forms.DateTimePicker)ctl;
                    // Uses DateTime's default, culture-dependent text.
                    val = picker.Value.ToString();
                    break;

                case "NumericUpDown":
                    System.Windows.Forms.NumericUpDown numUpDown =
                        (System.Windows.Forms.NumericUpDown)ctl;
                    val = numUpDown.Value.ToString();
                    break;
            }
            return val;
        }

        /// <summary>
        /// Create an Insert Into clause using the collection values into datarow
		/// (ignoring keyfields).
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="fieldName">Actual key field</param>
        /// <param name="fieldValue">Key field value</param>
        /// <param name="descend">Recurse into this control?</param>
        /// <returns></returns>
        public static String ReturnCollectionAsInsert(System.Collections.ICollection controls, String fieldName, String fieldValue, bool descend)
        {
			// An empty exclusion list means every control with a value is included.
			return ReturnCollectionAsInsert( controls, fieldName, fieldValue, new string[0], descend );
        }


		/// <summary>
        /// Create an Insert Into clause using the collection values into datarow
        /// </summary>
        /// <param name="controls">List of controls</param>
		/// <param name="exclusion">List of dictionary names</param>
        /// <param name="descend">Recurse into this control?</param>
        public static void ReturnCollectionAsFields(System.Collections.ICollection controls, string[] exclusion, bool descend)
        {
            // Appends to the shared static fields and values strings instead of returning a
            // result, so it is meant to run inside ReturnCollectionAsInsert, which clears them
            // first.
            foreach (Control ctl in controls)
            {
				// Exclusion matches Name exactly and drops only this control's own value; its
				// children are still visited when descend is set.
				bool isValid = true;
				for( int i = 0; i < exclusion.Length; i++ ) {
					if( exclusion[i] == ctl.Name )
						isValid = false;
				}

				if( isValid ) {
					String val = ReturnControlData( ctl );
					// Null from ReturnControlData drops the control, while an empty string is kept
					// as ''.
					if (!Object.Equals(val, null))
					{
						// Both lists gain a trailing ", " that ReturnCollectionAsInsert trims
						// afterwards.
						fields += ctl.Name + ", ";
						values += "'" + MsSqlQuoteString(val) + "', ";
					}
				}

                if (descend)
                {
                    ReturnCollectionAsFields(ctl.Controls, exclusion, true);
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien.
        /// </summary>
        public static String MsSqlQuoteString(String val)
        {
            //Double single quotes
            val = val.Replace("'", "''");
            return val;
        }

        /// <summary>
        /// Create an Insert Into clause using the collection values into datarow
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="descend">Recurse into this control?</param>
		/// <param name="exclusion">Names of controls to skip</param>
        /// <returns></returns>
        public static String ReturnCollectionAsInsert(
			System.Collections.ICollection controls,
			String fieldName, 
			String fieldValue, 
			string[] exclusion, 
			bool descend ) {

			String val = "";
            // Clearing first matters: the shared strings otherwise still hold the previous call's
            // columns and values.
            fields = "";
            values = "";

			ReturnCollectionAsFields( controls, exclusion, descend );
            
			// The key column goes first; a null key value becomes ''.
			if( !string.IsNullOrEmpty(fieldName) )
            {
                fields = fieldName + ", " + fields;
                values = "'" + MsSqlQuoteString(fieldValue ?? "") + "', " + values;
            }

            // Cuts the final ", " from each list; with key Id = 7 and a Name control holding
            // O'Brien the result is (Id, Name) VALUES ('7', 'O''Brien'), and with nothing
            // collected it is () VALUES ().
            if (fields.Length > 2) fields = fields.Substring(0, fields.Length - 2);
            if (values.Length > 2) values = values.Substring(0, values.Length - 2);

            val = "(" + fields + ") VALUES (" + values + ")";
            return val;
        }


		/// <summary>
        /// Create an Update clause using the collection values into datarow
        /// </summary>
        /// <param name="controls">List of controls</param>
		/// <param name="exclusion">List of dictionary names</param>
        /// <param name="descend">Recurse into this control?</param>
		public static String ReturnCollectionAsUpdate( System.Collections.ICollection controls, string[] exclusion, bool descend ) {
			// Builds a comma-separated assignment list such as Name = 'A', Amount = '5', with no
			// SET keyword or WHERE clause.
			String val = "";
            foreach (Control ctl in controls)
            {
				// Exclusion matches Name exactly and skips only this control's value; its children
				// are still visited when descend is set.
				bool isValid = true;
				for( int i = 0; i < exclusion.Length; i++ ) {
					if( exclusion[i] == ctl.Name )
						isValid = false;
				}

				if( isValid ) {
					String returnedValue = ReturnControlData( ctl );
					if (!Object.Equals(returnedValue, null))
					{
						val = val + ctl.Name + " = '" + MsSqlQuoteString(returnedValue) + "', ";
					}
				}
                if (descend)
                {
                    // A child level comes back already trimmed, and a separator is added so the
                    // final trim below removes exactly one trailing ", ".
                    String passValue = ReturnCollectionAsUpdate(ctl.Controls, exclusion, true);
                    if (passValue.Length > 0)
                    {
                        val = val + passValue + ", ";
                    }
                }
            }
            // Trims the trailing separator; an empty collection returns an empty string.
            if (val.Length > 2) val = val.Substring(0, val.Length - 2);
            return val;
        } 

        /// <summary>
        /// Create an Update clause using the collection values into datarow
        /// </summary>
        /// <param name="controls">List of controls</param>
        /// <param name="descend">Recurse into this control?</param>
        public static String ReturnCollectionAsUpdate(System.Collections.ICollection controls, bool descend)
        {
            // Same as the overload above without an exclusion list: every control with a value is
            // included.
            String val = "";
            foreach (Control ctl in controls)
            {
                String ret = ReturnControlData(ctl);
                if (!Object.Equals(ret, null))
                {
                    val = val + ctl.Name + " = '" + MsSqlQuoteString(ret) + "', ";
                }
                if (descend)
                {
                    String pass = ReturnCollectionAsUpdate(ctl.Controls, true);
                    if (pass.Length > 0)
                    {
                        val = val + pass + ", ";
                    }
                }
                
            }
            if (val.Length > 2) val = val.Substring(0, val.Length - 2);
            return val;
        }


        /// <summary>
        /// Selects an item in a combobox based on text entered
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="itemValue"></param>
        public static void SelectItemInCombo(ComboBox combo, String itemValue)
        {
            // DataRowView items are matched on the text of their ValueMember column and other
            // items on their ToString; the first match is selected, and a miss leaves the
            // selection unchanged.
            foreach (Object obj in combo.Items)
            {
                if (obj is DataRowView)
                {
                    DataRowView dr = (DataRowView)obj;
                    Console.WriteLine(dr.Row[combo.ValueMember].ToString() + "=" + itemValue );
                    if (dr.Row[combo.ValueMember].ToString() == itemValue)
                    {
                        combo.Text = dr.Row[combo.DisplayMember].ToString();
                        combo.SelectedIndex = combo.Items.IndexOf(obj);
                        break;
                    }
                }
                else
                {
                    if (obj.ToString() == itemValue)
                    {
                        combo.Text = obj.ToString();
                        combo.SelectedIndex = combo.Items.IndexOf(obj);
                        break;
                    }
                }
           }
        }

        /// <summary>
        /// Do a case insensitive verification of class inheritance
        /// </summary>
        /// <param name="testInstance">Instance of a class</param>
        /// <param name="testType">Type of the class to check</param>
        /// <returns></returns>
        public static bool ObjectExtendsFrom(Object testInstance, Type testType)
        {
            //Return true if the derivation is from direct inheritance class testType
            Type tempType = testInstance.GetType();
            // Compares short type names only, ignoring case and namespace, then walks BaseType
            // until System.Object, so a class with the same name in another namespace also
            // matches.
            if (0 == String.Compare(tempType.Name, testType.Name, true))
                return true;

            while (true)
            {
                // Reaching Object ends the walk with false.
                if (0 == String.Compare(tempType.Name, "object", true))
                    return false;
                else if (0 == String.Compare(tempType.Name, testType.Name, true))
                    return true;
                else
                    tempType = tempType.BaseType;
            }
        }


        /// <summary>
        /// Creates a color that is "darker" than the original.
        /// </summary>
        /// <param name="color">The original color.</param>
        /// <returns>A darker version of the original color.</returns>
        public static Color Darken(Color color) 
        {
            byte r = color.R;
            byte g = color.G;
            byte b = color.B;

            // Halves each channel with integer division, so (201, 100, 51) becomes (100, 50, 25);
            // alpha is not carried over, and the three-value FromArgb yields an opaque color.
            Color darkerColor = Color.FromArgb(r / 2, g / 2, b / 2);

            return darkerColor;
        }

        
        /// <summary>
        /// Creates a color that is "darker" than the original.
        /// </summary>
        /// <param name="color">The original color.</param>
        /// <param name="ratio">The percentage of the original color that should be preserved. Values
        /// less than 1.0 will make the color darker, and values greater than 1.0 will make the color
        /// lighter.</param>
        /// <returns>A darker version of the original color.</returns>
        public static Color Darken(Color color, float ratio) 
        {

            byte r = color.R;
            byte g = color.G;
            byte b = color.B;

            // Each channel is scaled and capped at 255 before truncating to int, e.g. ratio 1.2
            // turns 250 into 255 and 50 into 60; FromArgb throws for a negative result, so the
            // ratio must be zero or above.
            Color darkerColor = Color.FromArgb(((int)Math.Min(r * ratio, 255)), ((int)Math.Min(g * ratio, 255)), ((int)Math.Min(b * ratio, 255)));

            return darkerColor;
        }

        /// <summary>
        /// Creates a color that is "lighter" than the original.
        /// </summary>
        /// <param name="color">The original color.</param>
        /// <returns>A lighter version of the original color.</returns>
        public static Color Lighten(Color color) 
        {
            byte r = color.R;
            byte g = color.G;
            byte b = color.B;

            // Scales each channel by 1.5 with a cap at 255, so 100 becomes 150 and 200 becomes
            // 255; a zero channel stays zero, so black stays black.
            Color lighterColor = Color.FromArgb((int) Math.Min(r * 1.5, 255), (int) Math.Min(g * 1.5, 255), (int) Math.Min(b * 1.5, 255));

            return lighterColor;
        }        
	}
}
