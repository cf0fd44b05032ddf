/*
 * Declares the casing choices for text: none, lower or upper.
 */
namespace Renlabex.Reports.Layout.Objects.Formatting
{
	public enum Casing { None, Lowercase, Uppercase }
}
