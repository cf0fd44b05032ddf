/*
 * Defines an attribute for classes that carries a name and a description, both set by the
 * constructor and changeable through their properties afterwards.
 */
using System;

namespace Renlabex.Reports.Generation.Gui
{
	/// <summary>
	/// AllowMultiple lets one class carry several of these name and description pairs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public sealed class CustomFieldDescription: System.Attribute
	{
		public CustomFieldDescription(String name, String description)
		{
			this.name = name;
			this.description = description;
		}

		public String Name
		{
			get { return name; }
			set { name = value; }
		}

		public String Description
		{
			get { return description; }
			set { description = value; }
		}

		private String name = "";
		private String description = "";
	}
}
