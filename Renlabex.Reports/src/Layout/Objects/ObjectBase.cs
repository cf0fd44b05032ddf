/*
 * An abstract base for report layout objects. It holds position, size, padding, borders,
 * visibility and links to a parent, a page and a data provider. LayoutRectangle adds up Y along
 * the parent chain but uses only the object's own X plus XOffset. Assigning Page also makes the
 * page the data provider, registers the object in the page's TextObjects when it has a name, and
 * raises PageSet. Draw records the object's bounds in page.DrawingRectangles. The base Print
 * returns 0 for subclasses to override.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Renlabex.Reports.Data;
using Renlabex.Reports.Layout.PrintControl;
using Renlabex.Reports.Layout.Designer;
using System.Data;

namespace Renlabex.Reports.Layout.Objects
{
	public abstract class ObjectBase
	{
		private float x;
		private float xOffset = 0;
		private float y;
		private float printHeight = 0;
		private float height;
		/// <summary>
		/// -1 marks an unset width: the Width property then reports 3000, while LayoutRectangle
		/// uses the raw field and so gets -1.
		/// </summary>
		private float width = -1;

		private float topPadding = 5;
		public float BottomPadding { get => bottomPadding; set => bottomPadding = value; }
		public float TopPadding { get => topPadding; set => topPadding = value; }
		private float bottomPadding = 0;

		private string name;
		protected ReportPage page;
		private ObjectBase parent;
		private IDataProvider dataProvider;
		/// <summary>
		/// Receives this object's data through ReceivePump; TextObjectBase pushes GetData to it
		/// when printing.
		/// </summary>
		private ObjectBase printPump;
        private BorderSettings borders = new BorderSettings();
        internal bool BeingDesigned { get => beingDesigned; set => beingDesigned = value; }
		private bool visible = true;
		private bool beingDesigned = false;
		private bool positionFixed = false;
		public bool PositionFixed { get => positionFixed; set => positionFixed = value; }
		public bool Visible { get => visible; set => visible = value; }

		internal virtual DesignerBase DesigningControl => new TextObjectDesigner(this);
		public ObjectBase PrintPump { get => printPump; set => printPump = value; }
		public BorderSettings Borders { get => borders; set => borders = value; }
		protected ObjectBase(string name)
		{
			this.name = name;
		}

		protected ObjectBase()
		{
		}

		public event EventHandler PageSet;

		protected int pageNumber = 0;

		public virtual void Reset()
		{
		}

		public virtual void Reset(int pageNumber)
		{

		}

		public virtual void ReceivePump(ObjectBase reportObject, object value)
		{
		}

		public virtual void Scale()
		{
		}

		public virtual void GoToPage(int pageNumber)
		{
			this.pageNumber = pageNumber;
		}

		public virtual DesignerBase GetDesigner()
		{
			return new DesignerBase(this);
		}

		/// <summary>
		/// Needs Page set first; each call adds another entry to page.DrawingRectangles.
		/// </summary>
		public virtual float Draw(Graphics g, bool measureOnly)
		{
			var ob = new ObjectBounds();
			ob.LayoutRectangle = LayoutRectangle;
			ob.ReportObject = this;
			page.DrawingRectangles.Add(ob);
			return height;
		}

		public virtual float Print(bool measureOnly)
		{
			return 0;
		}

		/// <summary>
		/// Needs DataProvider (or Page, which sets it) assigned first, otherwise dataProvider is
		/// null.
		/// </summary>
		public virtual DataRow GetCurrentRow(string tableName)
		{
			return dataProvider.GetCurrentRow(tableName);
		}

		public virtual DataView GetDataView(string tableName)
		{
			return dataProvider.GetDataView(tableName);
		}

		public RectangleF LayoutRectangle
		{

			get
			{
				// Example: this Y=10, parent Y=20, grandparent Y=5 gives ypos 35; X is not
				// accumulated this way.
				float ypos = 0;
				ObjectBase myParent = this;
				while (myParent != null)
				{
					ypos = ypos + myParent.y;
					myParent = myParent.parent;
				}

				float xpos = xOffset + X;

				return new RectangleF(xpos, ypos, width, height);
			}
		}

		public virtual IDataProvider DataProvider { get => dataProvider; set => dataProvider = value; }

		public ObjectBase Parent { get => parent; set => parent = value; }

		public virtual ReportPage Page
		{
			get
			{
				return page;

			}
			set
			{
				page = value;
				// The page itself serves as the data provider until DataProvider is assigned
				// separately.
				dataProvider = value;
				if (name != null && name != "") value.TextObjects.Add(name, this);
				if (PageSet != null) PageSet(this, new EventArgs());
			}
		}

		public string Name { get => name; set => name = value; }

		public float X { get => x; set => x = value; }

		public float XOffset { get => xOffset; set => xOffset = value; }

		public float Y { get => y; set => y = value; }

		public float PrintHeight
		{
			get
			{
				// 0 means unset, so the layout Height is used instead.
				if (printHeight == 0) return Height;
				return printHeight;
			}

			set
			{
				printHeight = value;
			}
		}

		public float Width
		{
			get
			{
				if (width == -1) return 3000;
				return width;
			}

			set
			{
				width = value;
			}
		}

		public float Height { get => height; set => height = value; }
	}
}
