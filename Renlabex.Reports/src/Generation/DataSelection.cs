using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls.IconList;
using Renlabex.Reports.Exceptions;

namespace Renlabex.Reports.Generation
{
	/// <summary>
	/// Provides facilities for extracting fields of data from a database and
	/// filtering the table of data
	/// </summary>
	[Serializable()]
	public abstract class DataSelection: IComparable<DataSelection>
	{
		/// <summary>
		/// Not serialized, so a deserialized selection has a null Image until it is assigned again.
		/// </summary>
		[NonSerialized()]
		private Image image;

		/// <summary>
		/// It can be helpful to be able to detect a DataSelection which has
		/// come from unserialized data, so we specify a special DataSelection
		/// that can act as the 'Unserialized DataSelection'.
		/// </summary>
		public static DataSelection UnSerializingDataSelection;

		#region Members to be implemented by inheriting Data Selections
		
		/// <summary>
		/// A flag to specify whether this DataSelection should be used as the
		/// default when the application first starts, or the user clicks the reset
		/// button in the FilterControl.
		/// </summary>
		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}

		/// <summary>
		/// The description of the data selection
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// The title of the data selection
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// The priority in determining which result should take precedence for the final
		/// result.
		/// </summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public virtual Control SettingsControl
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// An image for the data selection
		/// </summary>
		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		/// <summary>
		/// The category of this data selection
		/// </summary>
		public string Category
		{
			get { return category; }
			set { category = value; }
		}

		/// <summary>
		/// This field is filled out only with the Fields
		/// *explicitly* declared by the client. Use the
		/// private list standardFields to store the standard fields.
		/// 
		/// Override the property to select which fields you want to
		/// choose from to filter the database
		/// </summary>
		public List<Field> CustomisedFields
		{
			get { return customisedFields; }
		}

		/// <summary>
		/// Gets a list of the standard fields, followed by the customised fields.
		/// </summary>
		public List<Field> AllFields
		{
			get
			{
				// A new list on every call, so adding to or removing from it leaves the selection
				// unchanged. It reads standardFields directly, so the standard fields appear in
				// their current stored order.
				List<Field> returnList = new List<Field>();
				foreach (Field field in standardFields)
				{
					returnList.Add(field);
				}
				foreach (Field field in customisedFields)
				{
					returnList.Add(field);
				}
				return returnList;
			}
		}

		/// <summary>
		/// Returns a list of the Fields declared with a FieldCategory attribute
		/// </summary>
		public List<string> FieldCategories
		{
			get
			{
				List<Field> allFields = AllFields;

				List<string> fieldCategories = new List<string>();
				foreach (Field field in allFields)
				{
					// Null and empty categories are skipped. Duplicates are kept once, then
					// sorted.
					if (field.FieldCategory == null || field.FieldCategory == "")
						continue;
					if (!fieldCategories.Contains(field.FieldCategory))
						fieldCategories.Add(field.FieldCategory);
				}
				fieldCategories.Sort();
				return fieldCategories;
			}
		}

		/// <summary>
		/// The set of fields obtained through reflection - sorted by their
		/// priority property.
		/// </summary>
		public virtual List<Field> StandardFields
		{
			get
			{
				// Sorts the stored list in place on every read, then reverses it so the highest
				// priority comes first. For priorities 3 ("B"), 1 ("C") and 3 ("A"), the result is
				// A, B, C.
				standardFields.Sort(ComparePriorities);
				standardFields.Reverse();
				return standardFields;
			}
		}

		private static int ComparePriorities(Field a, Field b)
		{
			if (a.Priority.CompareTo(b.Priority) == 0)
			{
				// On equal priorities the whole names are compared in reverse, so after the
				// Reverse in StandardFields equal-priority fields come out in ascending name
				// order.
				return b.FieldName.Substring(0, b.FieldName.Length).CompareTo(
						a.FieldName.Substring(0, a.FieldName.Length));
			}
			return a.Priority.CompareTo(b.Priority);
		}

		/// <summary>
		/// Override this member to specify a list of fields
		/// to show in the preview window
		/// </summary>
		/// <remarks>
		///  This member should be overridden to show the most useful fields
		/// for matching against known sources of data. For example, a database
		/// field may be more useful if it includes identifiers such as 
		/// passport numbers or birth certificate numbers, which can be
		/// used to verify results against a disparate source of information.
		/// </remarks>
		public virtual List<Field> PreviewFields
		{
			// Throws unless a derived class overrides it.
			get { throw new NotImplementedException("This member has not yet been implemented."); }
		}

		/// <summary>
		/// Override this member to provide a query statement
		/// against a database, with filtering of the selected
		/// fields to be inserted as necessary.
		/// 
		/// Note that only the visible fields need to have data filled in,
		/// as the user may not require the same amount of fields for
		/// filtering, prior to generating the final report stage.
		/// </summary>
		/// <returns>A dataset containing an ordered query table of the requested fields,
		/// Only the fields in the <paramref name="fields"/> argument will be
		/// put into the report.</returns>
		public virtual DataSet QueryData(List<Field> fields)
		{
			// The base returns a DataSet with no tables.
			return new DataSet();
		}

		#endregion

		/// <summary>
		/// Retrieves an IconListItem from this data selection
		/// </summary>
		public IconListItem IconListItem
		{
			get
			{
				IconListItem item = new IconListItem();
				item.Title = title;
				item.Description = description;
				item.Image = image;
				// Lets a chosen icon lead back to this selection.
				item.Reference = this;
				return item;
			}
		}

		///<summary>
		/// Initializes the base DataPopulator.  This must be called by any
		/// derived classes to populate the field member.
		///</summary>
		public virtual void Initialize()
		{
			// standardFields is not serialized, so it is null after deserialization. Initialize
			// must run before AllFields, StandardFields or FieldByName are used.
			standardFields = new List<Field>();
		}

		///<summary>
		/// Returns a field from the customised fields or standard fields,
		/// based on the unique name given.  A unique name consists of the
		/// category + '.' + field name - ie, "Person.Name".  If the uniqueName
		/// does not contain a '.', then it's category is ignored, and the
		/// customised fields are looked before the standard fields.
		///</summary>
		public Field FieldByName(string uniqueName)
		{
			bool includeCategory = false;
			// Any '.' switches matching to UniqueName. Without a '.', FieldName alone is matched
			// and the first hit wins, with customised fields searched before standard ones. A null
			// name throws at IndexOf.
			if (uniqueName.IndexOf('.') > -1)
				includeCategory = true;

			foreach (Field field in customisedFields)
			{
				if (includeCategory)
				{
					if (field.UniqueName == uniqueName)
						return field;
				}
				else
				{
					if (field.FieldName == uniqueName)
						return field;
				}
			}
			foreach (Field field in standardFields)
			{
				if (includeCategory)
				{
					if (field.UniqueName == uniqueName)
						return field;
				}
				else
				{
					if (field.FieldName == uniqueName)
						return field;
				}
			}
			// Reached when neither list has a match; callers get an exception, never null.
			throw new FieldNotAvailableException(uniqueName);
		}

		/// <summary>
		/// Take a look at the reportData and the list of fields being
		/// required on the report.  Calculate how many data processing
		/// operations will be performed to complete the data processing
		/// portion of the report generation.
		/// </summary>
		public virtual int CalculateProcessItems(DataTable reportData, List<Field> fields)
		{
			// Each CustomField costs one step per row, and standard fields cost nothing. With 50
			// rows and 2 custom fields this gives 100, and an empty table gives 0.
			int total = reportData.Rows.Count;
			int numberCustomFields = 0;
			foreach (Field field in fields)
			{
				if (field is CustomField)
				{
					numberCustomFields += total;
				}
			}
			return numberCustomFields;
		}

		/// <summary>
		/// When serialization occurs, this method should be overridden to gather all loose
		/// settings controls into their respective values, so that the settings can be serialized.
		/// </summary>
		public virtual void SynchronizeToSettings()
		{
		}

		/// <summary>
		/// When deserialization occurs, this method should be overridden to transpose settings values
		/// into the appropriate controls, so that the settings can be re-initialized.
		/// </summary>
		public virtual void SynchronizeToControls()
		{
			// The foreach casts each entry to CustomField, so CustomisedFields must hold only
			// CustomField instances or this throws InvalidCastException.
			foreach (CustomField field in CustomisedFields)
			{
				if (field is CustomFieldWithSettings)
				{
					(field as CustomFieldWithSettings).SynchronizeToControls();
				}
			}
		}

		/// <summary>
		/// A simple interface to our own private member.
		/// </summary>
		internal void DoSynchronizeToControls()
		{
			// The overridable hook runs first, then each field with settings pushes its values
			// into its controls.
			SynchronizeToControls();
			foreach (CustomField field in customisedFields)
			{
				if (field is CustomFieldWithSettings)
				{
					((CustomFieldWithSettings) field).SynchronizeToControls();
				}
			}
		}

		/// <summary>
		/// A simple interface to our own private member.
		/// </summary>
		internal void DoSynchronizeToSettings()
		{
			// The overridable hook gathers its own controls first, then each field with settings
			// stores its own values.
			SynchronizeToSettings();
			foreach (CustomField field in customisedFields)
			{
				if (field is CustomFieldWithSettings)
				{
					((CustomFieldWithSettings) field).SynchronizeToSettings();
				}
			}
		}

		/// <summary>
		/// For sorting in the context of priorities.  Uses priorities to sort.
		/// </summary>
		public int CompareTo(DataSelection obj)
		{
			// Ascending by priority, and equal priorities compare as equal. A null argument
			// throws.
			return priority.CompareTo(obj.priority);
		}

		/// <summary>
		/// Serialized with the selection, unlike standardFields, which must be rebuilt by
		/// Initialize.
		/// </summary>
		private List<Field> customisedFields = new List<Field>();

		[NonSerialized()]
		private List<Field> standardFields = new List<Field>();

		private string category = "General";
		private string description = "";
		private bool isDefault = false;
		private string title = "";
		private int priority = 0;
	}
}
