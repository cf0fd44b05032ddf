/*
 * Exception with no extra data, created only through its parameterless constructor.
 */
using System;

namespace Renlabex.Reports.Layout.Objects
{
	public class SectionNotFoundException : Exception
	{
		public SectionNotFoundException()
		{ }
		
	}
}
