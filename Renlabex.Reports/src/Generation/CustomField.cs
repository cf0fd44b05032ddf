/*
 * A Field with overridable hooks for filling report data, naming the fields it needs, and
 * processing data after filtering; all are empty here.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Renlabex.Reports.Generation {
	[Serializable]
	public class CustomField: Field
	{
		public CustomField() {
		}

		public virtual void Populate(DataTable reportData)
		{
		}

		public virtual List<Field> GetRequiredFields(DataSelection dataSelection) {
			return new List<Field>();
		}

		public virtual void PostFilterProcessing(DataTable reportData)
		{
		}
	}
}
