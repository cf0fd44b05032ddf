/*
 * Draws one labeled row from a DataRow, with the label on the left and the named column's value
 * beside it. Draw first tests an optional condition column, picks the normal or bold font, and
 * fetches the value, which may cause the row to be skipped. It then measures and draws both texts
 * and returns the height used, where 0 means nothing was drawn. Subclasses change the value shown
 * by overriding GetData.
 */
using System;
using System.Drawing;
using System.Data;

namespace Renlabex.Controls.DisplayTable
{
	public class DisplayTableItemFieldValue: DisplayTableItem
	{
		protected string label;
		protected string field;
		protected DataRow data;
		private string conditionalOn="";
		private bool hideIfBlank=false;

		private bool useBoldFont=false;
		private Font myFont;	// Temp var
		private bool hideLabel=false;

		public DisplayTableItemFieldValue(string label, string field)
		{
			this.label = label;
			this.field = field;
		}
		public string ConditionalOn 
		{
			set 
			{
				conditionalOn = value;
			}
			get
			{
				return conditionalOn;
			}
		}
		public bool HideIfBlank
		{
			set { hideIfBlank =  value;}
			get { return hideIfBlank;}
		}
		public bool UseBoldFont
		{
			get {return this.useBoldFont;}
			set {this.useBoldFont=value;}
		}
		public DataRow Data
		{
			get {return this.data;}
			set	{this.data=value;}
		}
		public bool HideLabel
		{
			get {return this.hideLabel;}
			set {this.hideLabel=value;}
		}

		protected virtual string GetData()
		{
			string val = "";
			if(this.data!=null)
				if(this.data.Table.Columns.Contains(field))
					val=this.data[this.field].ToString();
			
			return val;
		}
		protected bool CheckCondition()
		{
			// An empty ConditionalOn means always draw. A leading '!' inverts the test, so "!Paid"
			// draws only when the Paid column reads False, No or 0.
			if(this.conditionalOn=="") return true;
			bool Not=false;
			string CondField=this.conditionalOn;
			if(this.conditionalOn.IndexOf("!")==0)
			{
				CondField=this.conditionalOn.Substring(1);
				Not=true;
			}
			if(this.data==null) return false;
			if(!this.data.Table.Columns.Contains(CondField)) return false;
			string test=this.data[CondField].ToString();
			
			bool result=true;
			// Any other text counts as true, including the empty string that a DBNull gives.
			if(test=="False" || test=="No" || test=="0") result=false;
			if(Not) result = !result;
			return result;
		}

		protected Font CheckFont()
		{
			// Draw reads myFont after this call, so CheckFont must run before any measuring or
			// drawing.
			if(this.useBoldFont) this.myFont=this.BoldFont;
			else this.myFont=this.Font;
			return this.myFont;
		}
		public override int Draw(Graphics g, Rectangle bounds)
		{
			// determine if need to draw item
			if(!CheckCondition()) return 0;

			// Determine font
			CheckFont();
			string val = GetData();
			// HideIfBlank also hides a literal "0" value.
			if((val=="0" || val=="") && hideIfBlank) return 0;

			int LabelWidth=10;
			if(!this.hideLabel)
				LabelWidth=CalculateLabelWidth(bounds.Width);
			int ValueWidth=CalculateValueWidth(bounds.Width);

			// Trimming both widths by 5 leaves a gap. With the label hidden, LabelWidth becomes 10
			// - 5 = 5, so the value starts 5 from bounds.Left.
			LabelWidth-=5;
			ValueWidth-=5;

			// Write the label
			SizeF size;
			int Height = 0;
			if(!this.hideLabel)
			{
				size = g.MeasureString(this.label, this.myFont, LabelWidth);
				Height = (int)size.Height ;

				RectangleF LabelRect = new RectangleF (bounds.Left, bounds.Top, LabelWidth, size.Height);
				g.DrawString(this.label, this.myFont,new SolidBrush(Color.Black), LabelRect);
			}

			if(val == CheckValue)
				val=DefaultValue;
			size = g.MeasureString(val, this.myFont, ValueWidth);
			RectangleF ValueRectangle = new RectangleF(bounds.Left+LabelWidth , bounds.Top, ValueWidth, size.Height);
			g.DrawString(val, this.myFont, new SolidBrush(Color.Black), ValueRectangle);

			Height = Math.Max(Height, (int)size.Height); 
			return Height;
		}

	}
}
