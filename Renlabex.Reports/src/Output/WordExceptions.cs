namespace Renlabex.Reports.Output
{
	/// <summary>
	/// A Find in a Word range matched nothing.
	/// </summary>
	public class FindFailedException : System.ApplicationException
	{
		public FindFailedException()
		{
		}
	}

	/// <summary>
	/// The start and end markers of a region were not both found.
	/// </summary>
	public class FindContentsException : System.ApplicationException
	{
		public FindContentsException()
		{
		}
	}

	/// <summary>
	/// The user stopped a mail merge before it finished.
	/// </summary>
	public class WordMergeCancelledException : System.ApplicationException
	{
		public WordMergeCancelledException()
		{
		}
	}
}
