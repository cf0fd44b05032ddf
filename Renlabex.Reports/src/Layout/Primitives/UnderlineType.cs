/*
 * Declares the underline styles: none, single, double or thin.
 */
namespace Renlabex.Reports.Layout.Primitives
{
	public enum UnderlineType { None, Single, Double, Thin }
}
