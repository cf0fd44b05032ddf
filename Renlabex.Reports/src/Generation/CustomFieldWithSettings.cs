/*
 * Pairs a serializable custom field with a settings Control that is left out of serialization. It
 * reports the field's display name from its CustomFieldDescription attribute and offers empty
 * virtual hooks for copying values between settings and controls.
 */
using System;
using System.Windows.Forms;
using Renlabex.Reports.Generation.Gui;
using Renlabex.Controls;

namespace Renlabex.Reports.Generation
{
	[Serializable]
	public class CustomFieldWithSettings : CustomField
	{
		[NonSerialized]
		protected Control customFieldSettingsControl;

		public Control CustomFieldSettingsControl
		{
			get { return customFieldSettingsControl; }
			set { customFieldSettingsControl = value; }
		}

		public string FieldTypeName
		{
			get
			{
				// Only attributes declared directly on the runtime type count, because inherit is
				// false; a subclass without its own attribute gets the placeholder name.
				object[] attributes = GetType().GetCustomAttributes(typeof(CustomFieldDescription), false);

				if (attributes.Length > 0)
				{
					CustomFieldDescription description = attributes[0] as CustomFieldDescription;
					return description.Name;
				}

				return "Unknown Type";
			}
		}

		public virtual void SynchronizeToSettings()
		{
		}

		public virtual void SynchronizeToControls()
		{
		}
	}
}
