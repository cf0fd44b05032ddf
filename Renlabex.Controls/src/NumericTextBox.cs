/*
 * A text box for numeric entry that reformats its text into grouped form whenever it changes other
 * than during a key press, checks it on validation, and exposes the value as an int or a double.
 * Key-down and key-up toggle a shared flag that the TextChanged handler reads, so keystrokes are
 * left as typed while other changes are reformatted. AllowDecimalValues picks double or int
 * parsing in every handler and property, and TreatBlankAsZero lets an empty box stand for zero.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
namespace Renlabex.Controls
{
    public class NumericTextBox : TextBox
    {
        bool treatBlankAsZero = false;
        /// <summary>
        /// Set between KeyDown and KeyUp so text changed by a held key is not reformatted; any
        /// other text change is.
        /// </summary>
        bool dontProcessText = false;
        bool allowDecimalValues = true;
        public NumericTextBox()
        {
            this.Validating += new CancelEventHandler(NumericTextBox_Validating);
            this.TextChanged += new EventHandler(NumericTextBox_TextChanged);
            this.KeyDown += new KeyEventHandler(NumericTextBox_KeyDown);
            this.KeyUp += new KeyEventHandler(NumericTextBox_KeyUp);
            this.Leave += new EventHandler(NumericTextBox_Leave);
            // This assignment runs the TextChanged handler, so with the default flags the box
            // starts as a formatted zero, e.g. "0.00" in en-US.
            Text = "0";
        }
        void NumericTextBox_Leave(object sender, EventArgs e)
        {
            // IsValidNumber is checked first because the NumberAs properties throw on unparsable
            // text.
            if (TreatBlankAsZero && IsValidNumber)
            {
                if (AllowDecimalValues)
                {
                    if (NumberAsDouble == 0)
                        Text = "";
                }
                else
                {
                    if (NumberAsInt == 0)
                        Text = "";
                }
            }
        }
        public bool TreatBlankAsZero
        {
            get { return treatBlankAsZero; }
            set { treatBlankAsZero = value; }
        }
        void NumericTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            dontProcessText = false;
        }
        void NumericTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            dontProcessText = true;
        }
        void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            if (dontProcessText)
                return;
            if (allowDecimalValues)
            {
                double number = 0;
                if (double.TryParse(Text, out number))
                {
                    // Setting the empty text raises TextChanged again, where parsing "" fails and
                    // the handler stops.
                    if (number == 0 && treatBlankAsZero)
                    {
                        Text = "";
                    }
                    else
                    {
                        // A copy of the current culture's format keeps its separators, so the text
                        // parses back; with two digits, 1234.5 becomes "1,234.50" in en-US.
                        NumberFormatInfo format = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                        format.NumberDecimalDigits = 2;
                        Text = number.ToString("N", format);
                    }
                }
            }
            else
            {
                int number = 0;
                if (int.TryParse(Text, out number))
                {
                    if (number == 0 && treatBlankAsZero)
                    {
                        Text = "";
                        return;
                    }
                    // A fresh format with an explicit comma separator gives grouping independent
                    // of culture, so 1234567 becomes "1,234,567". For values of 1000 or more, the
                    // TextChanged raised by this assignment cannot reparse the commas with
                    // int.TryParse, so the text is left alone.
                    NumberFormatInfo format = new NumberFormatInfo();
                    format.NumberDecimalDigits = 0;
                    format.NumberGroupSeparator = ",";
                    Text = number.ToString("N", format);
                }
            }
        }
        public bool IsValidNumber
        {
            get
            {
                bool result = false;
                string text = Text.Trim();
                // A blank box counts as valid only when blanks stand for zero.
                if (treatBlankAsZero && string.IsNullOrEmpty(text))
                {
                    return true;
                }
                else
                {
                    if (allowDecimalValues)
                    {
                        double db = 0;
                        result = double.TryParse(text, out db);
                    }
                    else
                    {
                        int i = 0;
                        // Commas are stripped because integer mode writes its own comma grouping,
                        // which int.TryParse would otherwise reject.
                        result = int.TryParse(text.Replace(",", ""), out i);
                    }
                    return result;
                }
            }
        }
        void NumericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Setting "0" reformats through TextChanged. With TreatBlankAsZero it turns back into
            // an empty text, which IsValidNumber then accepts.
            if (Text.Trim() == "")
            {
                Text = "0";
            }
            if (!IsValidNumber)
            {
                string number = "number";
                if (!allowDecimalValues)
                    number = "integer";
                Prompt.Error("This value must be a valid " + number, "Invalid Input");
                // Cancelling the Validating event keeps focus in the box until the value is
                // corrected.
                e.Cancel = true;
            }
        }
        public bool AllowDecimalValues
        {
            get { return allowDecimalValues; }
            set { allowDecimalValues = value; }
        }
        public int NumberAsInt
        {
            get
            {
                int number = 0;
                // Removes the grouping written in integer mode, so "1,234" parses as 1234.
                string numberText = Text.Replace(",", "");
                if (int.TryParse(numberText, out number))
                {
                    return number;
                }
                else
                {
                    if (TreatBlankAsZero && string.IsNullOrEmpty(Text.Trim()))
                    {
                        return 0;
                    }
                    else
                        throw new InvalidOperationException("The number is not an integer.");
                }
            }
        }
        public double NumberAsDouble
        {
            get
            {
                double number = 0;
                // Parses with the current culture, whose group separators double.TryParse accepts
                // by default, so "1,234.50" in en-US gives 1234.5.
                if (double.TryParse(Text, out number))
                {
                    return number;
                }
                else
                {
                    if (TreatBlankAsZero && string.IsNullOrEmpty(Text.Trim()))
                    {
                        return 0;
                    }
                    else
                        throw new InvalidOperationException("The number is not a double.");
                }
            }
        }
    }
}
