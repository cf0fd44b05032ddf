/*
 * Formats a value as a date. The value's ToString() is parsed with DateTime.TryParse under the
 * current culture, then written as a short date, a long date, or with the custom pattern. Input
 * that cannot be parsed comes back unchanged or as an empty string, depending on
 * ReturnInvalidData.
 */
using System;

namespace Renlabex.Reports.Layout.Objects.Formatting
{
    public class FormatDate:FormatBase
    {
        public enum DateFormats { ShortDate, LongDate, Custom }
        DateFormats dateFormat = DateFormats.ShortDate;
        string customFormat = null;
        bool returnInvalidData = false;

        public FormatDate()
            : base() { }

        public override string ConvertToString(object data)
        {

            DateTime dateTime;
            // A null data argument throws a NullReferenceException here, before any parsing
            // happens.
            if (DateTime.TryParse(data.ToString(), out dateTime))
            {
                switch (this.dateFormat)
                {
                    case DateFormats.ShortDate:
                        return dateTime.ToShortDateString();
                    case DateFormats.LongDate:
                        return dateTime.ToLongDateString();
                    case DateFormats.Custom:
                        // If customFormat is null, DateTime.ToString falls back to the general "G"
                        // pattern.
                        return dateTime.ToString(customFormat);
                }
            }

            // Worked example: with the default false setting, the input "abc" fails to parse and
            // gives "". With true, it returns "abc".
            if (returnInvalidData == true)
                return data.ToString();
            else
                return "";
        }

        public DateFormats DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }
        public string CustomFormat
        {
            get { return customFormat; }
            set { customFormat = value; }
        }

        /// <summary>
        /// Get/set if we should just return whatever data was sent to us if a bad parse is attempted, or just return empty string.
        /// </summary>
        public bool ReturnInvalidData {
            get { return returnInvalidData; }
            set { returnInvalidData = value; }
        }
    }
}
