/*
 * A delegate for handlers told about a new record by its record type and an option string.
 */
namespace Renlabex.Omega
{
	public delegate void NewRecordHandler(string RecordType, string Option);
}
