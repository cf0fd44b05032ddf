/*
 * Declares an exception type whose three constructors only pass the message and inner exception to
 * the matching base Exception constructors.
 */
using System;

namespace Renlabex.Reports.Output
{
	#region Exception class definitions
	public class WordTemplateNotEmbeddedException: Exception
	{
		public WordTemplateNotEmbeddedException(): base()
		{
		}

		public WordTemplateNotEmbeddedException(String message): base(message)
		{
		}

		public WordTemplateNotEmbeddedException(String message, Exception innerException): base(message, innerException)
		{
		}
	}
	#endregion
}
