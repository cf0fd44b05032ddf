namespace Renlabex.Reports.Exceptions
{
	/// <summary>
	/// A data selection has no field of the name asked for.
	/// </summary>
	public class FieldNotAvailableException : System.ApplicationException
	{
		public FieldNotAvailableException(string fieldName) : base("The field '" + fieldName + "' is not available.")
		{
		}
	}
}
