using System;
using System.Collections.Generic;
using System.Drawing;
using Renlabex.Reports.Layout.Drawing;
using System.Collections;
using Renlabex.Reports.Layout.Primitives;

namespace Renlabex.Reports.Layout.Objects
{
    /// <summary>
    /// A section lays out its child objects top-down, pushing overlapping objects below anything
    /// that grows and moving objects that do not fit onto the next page; child Y values are
    /// restored after each Print so layout can be repeated.
    /// </summary>
    public class SectionObject : ObjectBase
    {
        private SectionType sectionType;
        private ObjectsCollection objects;
        private bool keepTogether = false;

        public SectionObject(ReportPage page, SectionType sectionType) 
        {
            this.page = page;
            this.objects = new ObjectsCollection(page, this);

            this.sectionType = sectionType;
        }

        public bool KeepTogether
        {
            get { return keepTogether; }
            set { keepTogether = value; }
        }
        
		public ObjectsCollection Objects
		{
			get { return objects; }
		}

        public SectionType SectionType
        {
            get { return sectionType; }
            set { sectionType = value; }
        }

        public ObjectBase this[int x]
        {
            get { return objects[x]; }
            set { objects[x] = value; }
        }

        /// <summary>
        /// Rebuilt on every access, so the order reflects any Y values changed during the current
        /// layout pass.
        /// </summary>
        private List<ObjectBase> ObjectsByY
        {
            get
            {
                SortedList sortedList = new SortedList();
                foreach (object obj in objects)
                {
                    ObjectBase o = (ObjectBase)obj;

                    // Ensure a unique key for our sorted list:
                    float y = o.Y;
                    // Objects sharing a Y are nudged by one unit until the key is free; e.g. three
                    // objects at Y=10 get keys 10, 11 and 12, so their relative order among
                    // themselves follows the collection order.
                    while (sortedList.ContainsKey(y))
                        y++;

                    // Sort objects so they are drawn from the top of the page down:
                    sortedList.Add(y, o); 
                }
                
                // Return objects in Y order...
                List<ObjectBase> objectsByY = new List<ObjectBase>();
                foreach (object obj in sortedList.Values)
                {
                    ObjectBase o = (ObjectBase)obj;
                    objectsByY.Add(o);
                }
                return objectsByY;
            }
        }
        
        public override void Scale()
        {
            base.Scale ();
            
            foreach(ObjectBase obj in objects)
                obj.Scale();
        }

        /// <summary>
        /// Returns the bottom of the lowest child relative to the section, including each child's
        /// bottom padding; when measureOnly is false the children are also paginated and printed.
        /// </summary>
        public override float Print(bool measureOnly)
        {
            float totalHeight = 0;
            
            // First, backup all location information for all the child objects:
            Dictionary<ObjectBase, float> locations = new Dictionary<ObjectBase, float>();
            // Saved so the shifting below only affects this pass; without the restore, a second
            // Print or a measure-then-print pair would start from already shifted positions.
            foreach (object o in this.Objects)
            {
                ObjectBase obj = (ObjectBase)o;
                locations.Add(obj, obj.Y);
            }

            // One iteration per child; each pass picks the topmost child not yet handled,
            // re-sorting because earlier passes may have moved children down.
            int remaining = this.Objects.objects.Count;

            // A list to remember which objects we have already spotted:
            List<ObjectBase> shiftersSpotted = new List<ObjectBase>();
            
            // Move down the page, dropping objects out of the way as we go:
            while (remaining > 0)
            {
                // Take the topmost object not yet handled
                ObjectBase obj = null;
                float objHeight = 0;
                // Break as soon as the first unhandled child in Y order is found.
                foreach (ObjectBase o in this.ObjectsByY)
                {
                    if (shiftersSpotted.Contains(o))
                        continue;
                    
                    obj = o;
                    break;
                }

                shiftersSpotted.Add(obj);
                remaining--; 
                
                obj.Parent = this;
  
                objHeight = obj.Height;

                // Text objects may wrap, so their stored height is replaced by the measured height
                // before the space check.
                if (obj is TextObjectBase)
                    objHeight = obj.Print(true);     // get the size that is required

                // Measure subsections before placing them:
                if (obj is SectionObject && !(obj is GroupObject))
                {
                    SectionObject sec = obj as SectionObject;
                    float height = sec.Print(true);     // measure only
                    // Stored on the child so the overlap tests below use the measured height.
                    sec.Height = height;                // save the height for later measurement from our object bounds list
                    objHeight = height;                 // save locally too, so we don't have to keep going to the object for its height
                }

                // Paginate here for plain objects and for sections kept together.
                // Groups and Lists will deal with pagination as they go.
                if (!measureOnly && !(obj is Renlabex.Reports.Layout.Objects.List.ListObject)
                    && (!(obj is SectionObject) || ((obj as SectionObject).KeepTogether)))
                {
                    // paginate
                    if (!page.ReportPrinter.TestSpaceAvailable(obj.LayoutRectangle.Top, objHeight))
                    {
                        // Kept so the amount moved can be applied to children that sat below this
                        // one.
                        float prevObjY = obj.Y;
                        // Move obj to the start of the next page
                        obj.Y = page.ReportPrinter.GetPageAfter(obj.LayoutRectangle.Top).StartY - this.LayoutRectangle.Top + page.PageHeader.Height;

                        // Shift down objects that the move has impinged upon:
                        foreach(ObjectBase objAfter in this.ObjectsByY)
                        {
                            // Only children that started below the moved child's old top and
                            // overlap it horizontally are shifted, by the same distance, so their
                            // gap to it is preserved.
                            if (objAfter.Y <= prevObjY || objAfter == obj)
                                continue;

                            if (objAfter.X >= obj.X + obj.Width || objAfter.X + objAfter.Width <= obj.X)
                                continue;
                            
                            if (objAfter.PositionFixed)
                                continue;
                            
                            // Shift objects that were below the object when it started in the old position down:
                            // Adjust by the amount we moved it:
                            objAfter.Y += (obj.Y - prevObjY);
                        }
                    }
                }

                // Print (or measure) to determine its height at the current X and Width
                // taking all other objects and widths into account...
                float objectHeight = obj.Print(measureOnly);
                // Padding is part of the stored height, so overlap tests keep the gap below this
                // child.
                objectHeight += obj.BottomPadding;
                float thisObjectBottom = obj.Y + objectHeight;
                
                // Record the size for later...
                obj.Height = objectHeight;
				
                // A child moved to the next page extends the section height to cover the jump.
                totalHeight = Math.Max(thisObjectBottom, totalHeight);

                // Search for any other objects in the vicinity that may be impacted by this one's embiggening
                // and shift them down by the amount this object has grown...
                List<ObjectBase> objectsByY = this.ObjectsByY;
                foreach(ObjectBase objAfter in objectsByY)
                {
                    if (objAfter == obj) // Skip self
                        continue;

                    // A child is pushed when its top lies within this child's vertical span and
                    // they overlap horizontally; position-fixed children never move.
                    if (objAfter.Y > thisObjectBottom)  // only interested in objects under our object
                        continue;

                    if (objAfter.Y + objAfter.Height < obj.Y)
                        continue;

                    if (objAfter.X >= obj.X + obj.Width || objAfter.X + objAfter.Width <= obj.X)
                        continue;

                    if (objAfter.PositionFixed)
                        continue;

                    // Shift it down the page to make way
                    objAfter.Y = thisObjectBottom + objAfter.TopPadding;
                }
            }

            // Second, reset all object positions back to their starting points:
            foreach (KeyValuePair<ObjectBase, float> kvpair in locations)
            {
                // Restores the layout positions; the returned height still reflects the shifted
                // layout.
                kvpair.Key.Y = kvpair.Value;
            }
            
            if (!measureOnly)
            {
                // Draw a fill if appropriate...
                PrimitiveBase l = new PrimitiveBase();
                // The fill spans the full page width, from the section top down by the computed
                // height.
                l.Bounds = new RectangleF(0, this.LayoutRectangle.Top, page.PageSize.Width, totalHeight);
                page.ReportPrinter.PrintPrimitive(l);
            }

            return totalHeight;
        }

        public float Draw(Graphics g)
        {
            return Draw(g, false);
        }

        /// <summary>
        /// Only records the section bounds through the base call; children are output through
        /// Print, so this always returns zero.
        /// </summary>
        public override float Draw(Graphics g, bool measureOnly)
        {
            // we want to flag the bounds for this section but shouldn't draw anything
            base.Draw (g, measureOnly);
            
            float totalMeasuredHeight = 0;

            return totalMeasuredHeight;
        }

        public FieldObject AddField(string field, string table, float fontSize, float x, float y, float width)
        {
            FieldObject lo = new FieldObject();
            lo.FieldName = field;
            lo.TableName = table;
            lo.FontSize = fontSize;
            lo.X = x;
            lo.Y = y;
            lo.Width = width;

            objects.Add(lo);
            return lo;
        }

        public LabelObject AddLabel(string text, float fontSize, float x, float y, float width)
        {
            LabelObject lo = new LabelObject();
            lo.Text = text;
            lo.FontSize = fontSize;
            lo.X = x;
            lo.Y = y;
            lo.Width = width;

            objects.Add(lo);
            return lo;
        }

        public LineObject AddLine(float x, float y, float width, float height)
        {
            LineObject m = new LineObject();
            m.Height = height;
            m.Width = width;
            m.X = x;
            m.Y = y;

            objects.Add(m);
            return m;
        }
    }
}
