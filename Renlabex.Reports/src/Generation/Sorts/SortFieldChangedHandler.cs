/*
 * Declares a delegate for handlers that receive a sort field's text.
 */
namespace Renlabex.Reports.Generation.Sorts
{
	public delegate void SortFieldChangedHandler(string fieldText);
}
