namespace Renlabex.Reports.Layout.Objects.Triggers
{
	/// <summary>
	/// Feeds a trigger (sum, count) the values of a field for each group; ResetOnChange starts
	/// the trigger again at each new group value.
	/// </summary>
	public class FieldTrigger
	{
		private string fieldName = "";
		private string tableName = "";
		private bool resetOnChange = false;
		private TriggerBase trigger;

		public FieldTrigger()
		{
		}

		public string FieldName { get { return fieldName; } set { fieldName = value; } }
		public string TableName { get { return tableName; } set { tableName = value; } }
		public bool ResetOnChange { get { return resetOnChange; } set { resetOnChange = value; } }
		public TriggerBase Trigger { get { return trigger; } set { trigger = value; } }
	}
}
