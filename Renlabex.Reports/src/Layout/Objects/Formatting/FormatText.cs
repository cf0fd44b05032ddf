using System;

namespace Renlabex.Reports.Layout.Objects.Formatting
{
    /// <summary>
    /// Performs data fromatting operations on string text.
    /// </summary>
    public class FormatText : FormatBase
    {
        private Casing textCasing;

        public FormatText()
        {
        }

        /// <summary>
        /// Null data throws here, because ToString is called on it without a check.
        /// </summary>
        public override string ConvertToString(object data)
        {
            switch (textCasing)
            { 
                case Casing.Lowercase:
                    // ToLower and ToUpper follow the current culture's casing rules.
                    return data.ToString().ToLower();
                case Casing.Uppercase:
                    return data.ToString().ToUpper();
                default:
                    return data.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the case of the string.
        /// </summary>
        public Casing TextCasing
        {
            get { return textCasing; }
            set { textCasing = value; }
        }

    }
}
