using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Renlabex.Omega.Core.General
{
    /// <summary>
    /// A table of named text values which can be merged into {placeholders} in the text of labels.
    /// </summary>
    public class StringLookup
    {
        /// <summary>
        /// Keys use the default string comparer, so placeholder names are case-sensitive.
        /// </summary>
        private SortedDictionary<string, string> tableValues = new SortedDictionary<string, string>();

        public StringLookup()
        {
        }

        /// <summary>
        /// Gets or sets the value stored under the given placeholder name.
        /// </summary>
        public string this[string index]
        {
            // Reading a name that was never set throws KeyNotFoundException.
            get { return tableValues[index]; }
            set { tableValues[index] = value; }
        }

        /// <summary>
        /// Replaces the known placeholders in the text of all labels within the control and its children.
        /// </summary>
        public void MergeTextInControl(Control control)
        {
            foreach (Control child in control.Controls)
            {
                // A control that has children is only searched, so its own text is never merged.
                if (child.Controls.Count > 0)
                {
                    MergeTextInControl(child);
                }
                else
                {
                    // The match is on the exact type name, so classes derived from Label, such as
                    // LinkLabel, are skipped.
                    switch (child.GetType().Name)
                    {
                        case "Label":
                            Label label = child as Label;
                            string text = label.Text;
                            // For "Hi {user}" with user set to "Ann", the text becomes "Hi Ann".
                            // Unknown placeholders stay as they are.
                            Regex regex = new Regex("{([^}]+)}", RegexOptions.IgnoreCase);
                            MatchCollection matches = regex.Matches(text);
                            foreach (Match match in matches)
                            {
                                string key = match.Groups[1].Value;
                                if (tableValues.ContainsKey(key))
                                {
                                    // Replace changes every occurrence, so a placeholder that
                                    // repeats is fully merged on its first match.
                                    text = text.Replace("{" + key + "}", tableValues[key]);
                                }
                            }
                            label.Text = text;
                            break;
                    }
                }
            }
        }
    }
}
