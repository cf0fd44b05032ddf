using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Layout.Objects.List
{
	/// <summary>
	/// Summary description for Row.
	/// </summary>
	public class Row : ObjectBase
	{
		private ObjectsCollection objects;

    /// <summary>
    /// Supplies the suppress-if-no-change rules, the table name and the current data row used when
    /// printing fields.
    /// </summary>
    private ListObject owner;

		//*******************************************************************
		// Constructor
		//*******************************************************************
		/// <summary>
		/// Create an instance of Row
		/// </summary>
    /// <param name="owner"> The ListObject the row belongs to.</param>
		public Row(ListObject owner)
		{
      this.owner = owner;
			objects = new ObjectsCollection();
		}

    /// <summary>
    /// Return the ObjectsCollection for this object
    /// </summary>
    public ObjectsCollection Objects
    {
      get
      {
        return objects;
      }
    }

    /// <summary>
    /// Add a new ObjectBase to the report
    /// </summary>
    /// <param name="reportObject">the new object</param>
    public void Add(ObjectBase reportObject)
    {
      // Add sets Parent, but Remove and Clear leave the removed objects' Parent pointing at this
      // row.
      reportObject.Parent = this;
      objects.Add (reportObject);
    }

    /// <summary>
    /// Removes a ObjectBase from the report
    /// </summary>
    /// <param name="reportObject">the object to remove</param>
    public void Remove(ObjectBase reportObject)
    {
      objects.Remove (reportObject);
    }

    public void Clear()
    {
      objects.objects.Clear();
    }

    /// <summary>
    /// Set the page scale for the ReportPage object
    /// </summary>
    public override void Scale()
    {
      // Every child is cast to TextObjectBase here, so a child of any other type throws
      // InvalidCastException.
      foreach(TextObjectBase to in objects)
      {
        to.Page = page;
        to.Scale();
      }
    }

    /// <summary>
    /// Get's/Set's an object by it's index
    /// </summary>
    public ObjectBase this[int x]
    {
      get
      {
        return objects[x];
      }
      set
      {
        objects[x] = value;
      }
    }

    public override ReportPage Page
    {
      set
      {
        base.Page = value;
        // The page is passed down to the children as well as to the row.
        objects.Page = value;
      }
    }

    public override Renlabex.Reports.Data.IDataProvider DataProvider
    {
      set
      {
        // Only forwards the provider to children present now; objects added afterwards do not
        // receive it.
        foreach(ObjectBase o in objects)
        {
          o.DataProvider = value;
        }
      }
    }

    /// <summary>
    /// Print every object in the collection
    /// </summary>
    /// <param name="measureOnly">Whether to measure without printing</param>
    public override float Print (bool measureOnly)
    {
      // Row height is the tallest child's height, and suppressed fields do not count toward it.
      float height = 0;

      foreach(ObjectBase o in objects)
      {
        bool suppress = false;

        if(o is FieldObject)
        {
          FieldObject f = o as FieldObject;
          foreach(SuppressIfNoChange s in owner.SupressFieldsIfNoChange)
          {
            // Suppression is checked only on a real print, so a measure pass still includes
            // suppressed fields and does not call ShouldSuppress. Each matching rule reads its
            // WatchColumn from the owner's current row.
            if(!measureOnly)
              if(s.SupressColumn == f.FieldName)
                if(s.ShouldSuppress(owner.GetCurrentRow(owner.TableName)[s.WatchColumn].ToString()))
                  suppress = true;
          }
        }

        if(!suppress)
        {

          // Parent is set again before each print because objects placed through the indexer never
          // had it set.
          o.Parent = this;
          float h = o.Print (measureOnly);
          height = Math.Max(h, height);
        }
      }

      return height;
    }


    /// <summary>
    /// Draw every object in the collection
    /// </summary>
    /// <param name="g">A graphics object on which to draw</param>
    public float Draw (Graphics g, bool measureOnly)
    {
      float height = 0;

      foreach(ObjectBase o in objects)
      {
        bool suppress = false;

        // Uses the same rules as Print: fields are never suppressed while measuring, so measured
        // and drawn rows can differ in height.
        if(o is FieldObject && !measureOnly)
        {
          FieldObject f = o as FieldObject;
          foreach(SuppressIfNoChange s in owner.SupressFieldsIfNoChange)
          {
            if(s.SupressColumn == f.FieldName)
              if(s.ShouldSuppress(owner.GetCurrentRow(owner.TableName)[s.WatchColumn].ToString()))
                suppress = true;
          }
        }

        if(!suppress)
        {

          o.Parent = this;
          float h = o.Draw (g, measureOnly);
          height = Math.Max(h, height);
        }
      }

      return height;
    }
	}
}
