using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Renlabex.Reports.Layout.Objects.Formatting
{
  /// <summary>
	/// Formats data as a number or currency value.
	/// </summary>
	public class FormatNumber : FormatBase
	{
    // Set if number should be formatted with a particular symbol
    string symbol = "";
    
    // The character used to seperate 1000's
    string thousandsSeperator = ",";
    
    // Define number of decimal places to show
    int decimalPlaces = 2;

    // Should numbers with 0 value be displayed?
    bool displayWhenZero = true;
    /// <summary>
    /// ConvertNegativeToPositive is applied before Invert. Example: -5 with both set gives 5, then
    /// -5.
    /// </summary>
    bool convertNegativeToPositive = false;

    bool invert = false;

    public bool Invert
    {
      get{return invert;}
      set{invert = value;}
    }
    //***************************************************************
    // Constructor
    //***************************************************************
		public FormatNumber()
		{
		}

    /// <summary>
    /// A null value throws on data.ToString(). A leading non-digit character other than "-" is
    /// taken as the symbol, and text that still will not parse formats as 0.
    /// </summary>
    public override string ConvertToString(object data)
    {
      // You would imagine that the NumberInfo object would come to our rescue here
      // but it doesn't and I thought I'd include some notes on the topic here incase
      // anyone else falls valid to the same traps I did.

      // 1) There are two ways to format a currency; Using the CurrencySymbol property
      // or using the "C" format specifier -which automatically inserts the correct 
      // currency symbol. However, using the format specifier requires that you use
      // a CultureInfo object with the correct Thread culture set to it and generally
      // as you only know which culture to use depending on customer request it means
      // some sort of switching mechanism or multiple projects. Using the CurrencySymbol
      // property means you don't have to worry about culture but does require a bit more 
      // work to format.

      // 2) It you where to use just the CurrencySymbol property and combine a string with
      // the format specifier "C" your decimal places will be ignored.

      // 3) It would be easier if we only worried about currencies and not general decimal
      // numbers but that's not the case.

      // 4) We can use ToString("C") to format according to the current thread culture although
      // being able to use the CurrencySymbol property would be more flexible.


      // Define default number to format and symbol to use - if required
      double num = 0;
      string numberSymbol = Symbol;


      // Parse the string and work out what number we have to format
      // This method assumes the symbol is at the front of the number
      string s = data.ToString();

      // Test whether it is a legal number
      double p;
      if (double.TryParse(s, NumberStyles.Any, NumberFormatInfo.CurrentInfo,  out p))
      {
        num = double.Parse(s, NumberStyles.Any);
      }
      else
      {
        // This extracts the currency symbol
        if (s.Length > 0)
        {
          string symbol = s.Substring(0, 1);

          // B/C if the number is negative the currency symbol comes after the "-"
          int start = (symbol == "-" && s.Length > 1) ? 1 : 0;
          symbol = s.Substring(start, 1);
          if (symbol != "-")
          {
            // If the number begins with a point automatically add a 0 - otherwise
            // we extract the "." and mistake it for a symbol from which point the
            // entire process breaks down.
            if (symbol == ".")
            {
              // Example: ".5" becomes "0.5" and is parsed with no symbol.
              s = s.Insert(start, "0");
              symbol = "0";
            }

            int test = 0;
            bool found = int.TryParse(symbol, out test);

            if (!found)
            {
              // A symbol found in the data overrides the Symbol property. Example: "£12.50" gives
              // symbol "£" and 12.5.
              numberSymbol = symbol;
              s = s.Remove(start, 1);
            }
          }
          
          // Try and convert whats left
          if (double.TryParse(s, NumberStyles.Any, NumberFormatInfo.CurrentInfo,  out p))
          {
            // If this also fails, num stays 0, which DisplayWhenZero set to false turns into an
            // empty string.
            num = double.Parse(s, NumberStyles.Any);
          }
        }
      }


      // Handle options
      if (num == 0 && displayWhenZero == false)
        return "";
      else
      {
        // Convert a negative number into a positive number
        if (num < 0 && convertNegativeToPositive == true)
          num = Math.Abs(num);

        // Invert the number
        if (invert)
          num = -num;

        // Use the NumberInfo object to format our number 
        NumberFormatInfo nfi = new NumberFormatInfo();
        // A new NumberFormatInfo starts from invariant settings, so the decimal separator is "."
        // whatever the thread culture. Example: 1234.5 with the defaults gives "1,234.50".
        nfi.CurrencySymbol = numberSymbol;
        nfi.NumberGroupSeparator = thousandsSeperator;
        nfi.NumberDecimalDigits = decimalPlaces;
        nfi.CurrencyGroupSeparator = thousandsSeperator;
        nfi.CurrencyDecimalDigits = decimalPlaces;

        // Use of Currency format specifier means CurrencySymbol gets
        // ignored so we have to evaluate them seperately
        if (numberSymbol.Length == 0)
          return num.ToString("N", nfi);
        else
          return num.ToString("C", nfi);
      }

    }

    /// <summary>
    /// Get or set whether negative numbers should be converted to positive numbers.
    /// </summary>
    public bool ConvertNegativeToPositive
    {
      get { return convertNegativeToPositive; }
      set { convertNegativeToPositive = value; }
    }

    /// <summary>
    /// Get or set whether the number should display if it is equal to 0. Defaults to true.
    /// </summary>
    public bool DisplayWhenZero
    {
      get { return displayWhenZero; }
      set { displayWhenZero = value; }
    }


    /// <summary>
    /// Get or set the character(s) to use as the 1000's seperator.
    /// </summary>
    public string ThousandsSeperator
    {
      get { return thousandsSeperator; }
      set { thousandsSeperator = value; }
    }

    /// <summary>
    /// Get or set the symbol to display when formatting the number. Defaults to "".
    /// </summary>
    public string Symbol
    {
      get { return symbol; }
      set { symbol = value; }
    }

    /// <summary>
    /// Get or set the number of decimal places to display . Defaults to 2.
    /// </summary>
    public int DecimalPlaces
    {
      get { return decimalPlaces; }
      set { decimalPlaces = value; }
    }
	}
}
