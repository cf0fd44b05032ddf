namespace Renlabex.Reports.Layout.Objects
{
	/// <summary>
	/// No report object of the name asked for.
	/// </summary>
	public class ObjectNotFoundException : System.ApplicationException
	{
		public ObjectNotFoundException()
		{
		}
	}
}
