/*
 * Shows one report object in the designer as a transparent control that is 3 pixels larger than
 * the object on every side. OnPaint has the object print itself into a temporary list of
 * primitives and draws them. When the control has focus, OnPaint also draws a hatched border and
 * eight grab handles. While no drag is active, OnMouseMove hit-tests those handles to choose a
 * resize direction, or move mode, and sets the cursor. OnMouseDown then starts a captured drag,
 * and each later move changes Left, Top, Width or Height by the screen-space pointer delta.
 * SynchronizeToReportObject writes the result back to the object, and SynchronizeToControl
 * converts the other way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Primitives;

namespace Renlabex.Reports.Layout.Designer.DesignerControls
{
	/// <summary>
	/// Summary description for SizeMove.
	/// </summary>
	public class SizeMove : DesignerControl
	{
			/// <summary>
			/// Names the handle under the pointer. None combined with allowMove means the whole
			/// control is moved rather than resized.
			/// </summary>
			private enum ResizeDirection
			{
				None, TopRight, Right, 
				BottomRight, Bottom, BottomLeft,
				Left, TopLeft, Top
			}
			/// <summary>
			/// These are the handle rectangles in client coordinates. They are set only in OnPaint
			/// while focused, so they stay empty until the first focused paint and hit tests before
			/// then find nothing.
			/// </summary>
			private Rectangle tl, tr, br, bl, t, r, b, l;
			/// <summary>
			/// Holds the previous pointer position in screen coordinates. Client coordinates would
			/// shift as the control itself moves during a drag.
			/// </summary>
			private Point oldDragPoint;
			/// <summary> 
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;
			private bool dragging = false;
			private ResizeDirection resizeDirection = ResizeDirection.None;
			private bool allowMove = false;

		
			public SizeMove( ObjectBase reportObject )
				: base( reportObject )
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// BackColor can be set to Transparent only because SupportsTransparentBackColor is
				// enabled first; without it, the assignment throws ArgumentException.
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.DoubleBuffer, true);
				SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				BackColor = Color.Transparent;
			}

			/// <summary> 
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			#region Component Designer generated code
			/// <summary> 
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				// 
				// SizeMove
				// 
				this.Name = "SizeMove";
				this.Size = new System.Drawing.Size(232, 32);

			}
			#endregion

			/// <summary>
			/// Draws the object and, if focused, the handles. For a 106x56 control, the object
			/// rectangle is (3,3,100,50).
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				// Leave an extra 3 pixels around the outside of the
				// control so that the user can click the handles.
				Rectangle objectRectangle = new Rectangle( 3, 3,
					Width-6,Height-6 );

				// Collect the primitives.
				List<PrimitiveBase> primitives = new List<PrimitiveBase>();
				// The list is exposed through a static property only for the duration of the Print
				// call and the drawing that follows, then reset to null.
				ReportPrinter.PrimitiveCollector = primitives;

				// Get the report object to print itself.
				reportObject.Print( false );

				// Draw the primitives into the correct
				// location for viewing in the design environment.
				foreach(PrimitiveBase primitive in primitives)
				{
					// Each primitive's Bounds is overwritten with the whole object rectangle, so
					// every primitive is drawn into the same area.
					primitive.Bounds = objectRectangle;
					primitive.Draw( e.Graphics, null, null );
				}

				// Switch off the primitiveCollector
				ReportPrinter.PrimitiveCollector = null;

				if( Focused )
				{
					// Setup the handle rectangles,
					tl = new Rectangle(0,0,6,6);
					// Right and bottom handles sit one pixel in from the edge. For Width 106, tr
					// starts at x=99 and ends inside the client area; midX is (106-6)/2 = 50.
					tr = new Rectangle(Width-6-1,0,6,6);
					br = new Rectangle(Width-6-1,Height-6-1,6,6);
					bl = new Rectangle(0,Height-6-1,6,6);
					int midX = (Width-6)/2;
					int midY = (Height-6)/2;
					t = new Rectangle(midX,0,6,6);
					r = new Rectangle(Width-6-1,midY,6,6);
					b = new Rectangle(midX,Height-6-1,6,6);
					l = new Rectangle(0,midY,6,6);

					// Setup the pen.
					Pen pen = new Pen(new SolidBrush(ControlPaint.Dark(Color.DarkGray)), 1.5f);
					HatchBrush hb = new HatchBrush(HatchStyle.DarkUpwardDiagonal,Color.DarkGray,Color.Transparent);
					Pen hpen = new Pen(hb, 6);
					// The 6-pixel hatched pen is centred on the 3-pixel inset, so the border fills
					// the margin around the object.
					e.Graphics.DrawLine(hpen,3,3,Width-3,3);
					e.Graphics.DrawLine(hpen,Width-3,3,Width-3,Height-3);
					e.Graphics.DrawLine(hpen,Width-3,Height-3,3,Height-3);
					e.Graphics.DrawLine(hpen,3,Height-3,3,3);
      
					// Draw the handles.
					e.Graphics.FillRectangles(
						new SolidBrush(Color.White), 
						new Rectangle[] {tl, tr, br, bl, t, r, b, l});

					// Outlines each white-filled handle with the darker 1.5-pixel pen.
					e.Graphics.DrawRectangle(pen, tl);	
					e.Graphics.DrawRectangle(pen, tr);	
					e.Graphics.DrawRectangle(pen, br);	
					e.Graphics.DrawRectangle(pen, bl);	
					e.Graphics.DrawRectangle(pen, t);		
					e.Graphics.DrawRectangle(pen, r);		
					e.Graphics.DrawRectangle(pen, b);		
					e.Graphics.DrawRectangle(pen, l);		
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown (e);
				// Only a preceding focused OnMouseMove sets allowMove or a direction, so a click
				// on an unfocused control never starts a drag. Capture keeps mouse events coming
				// after the pointer leaves the control.
				if( allowMove || resizeDirection != ResizeDirection.None )
				{
					dragging = true;
					oldDragPoint = PointToScreen( new Point( e.X, e.Y ) );
					Capture = true;
				}
			}

			protected override void OnGotFocus(EventArgs e)
			{
				base.OnGotFocus (e);
				Invalidate();
			}

			protected override void OnLostFocus(EventArgs e)
			{
				base.OnLostFocus (e);
				Invalidate();
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp (e);
				// The first click on an unfocused control only gives it focus. Later clicks end
				// any drag and release capture.
				if( !Focused )
				{
					Focus();
				}
				else
					if( dragging )
					{
						dragging = false;
						Capture = false;
					}
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove (e);
				if( !Focused )
				{
					Cursor = Cursors.Hand;
					return;
				}
				Point mp = new Point( e.X,e.Y );
				if( !dragging )
				{
					Cursor = Cursors.Arrow;
					resizeDirection = ResizeDirection.None;
					allowMove = false;
					// Later checks win where handles overlap. With Width 12, midX is 3, so t
					// (3,0,6,6) overlaps tl, and a pointer at (4,2) resolves to Top.
					if( tr.Contains( mp ) ) resizeDirection = ResizeDirection.TopRight;
					if( r.Contains( mp ) ) resizeDirection = ResizeDirection.Right;
					if( br.Contains( mp ) ) resizeDirection = ResizeDirection.BottomRight;
					if( b.Contains( mp ) ) resizeDirection = ResizeDirection.Bottom;
					if( bl.Contains( mp ) ) resizeDirection = ResizeDirection.BottomLeft;
					if( l.Contains( mp ) ) resizeDirection = ResizeDirection.Left;
					if( tl.Contains( mp ) ) resizeDirection = ResizeDirection.TopLeft;
					if( t.Contains( mp ) ) resizeDirection = ResizeDirection.Top;
					if( resizeDirection == ResizeDirection.None )
					{
						allowMove = true;
						Cursor = Cursors.SizeAll;
					}
					else
					{
						switch( resizeDirection )
						{
							case ResizeDirection.TopRight:
							case ResizeDirection.BottomLeft:
								Cursor = Cursors.SizeNESW;
								break;
							case ResizeDirection.BottomRight:
							case ResizeDirection.TopLeft:
								Cursor = Cursors.SizeNWSE;
								break;
							case ResizeDirection.Right:
							case ResizeDirection.Left:
								Cursor = Cursors.SizeWE;
								break;
							case ResizeDirection.Bottom:
							case ResizeDirection.Top:
								Cursor = Cursors.SizeNS;
								break;
						}
					}
				}
				else
				{
					// The delta is computed in screen space. Moving from screen x 200 to 210 gives
					// +10 regardless of how far the control itself has moved.
					mp = PointToScreen( mp );
					if( allowMove )
					{
						Left += mp.X - oldDragPoint.X ;
						Top += mp.Y - oldDragPoint.Y;
					}
					else
					{
						switch( resizeDirection )
						{
							case ResizeDirection.TopRight:
							case ResizeDirection.Right:
							case ResizeDirection.BottomRight:
								Width += (mp.X - oldDragPoint.X);
								break;
							case ResizeDirection.BottomLeft:
							case ResizeDirection.Left:
							case ResizeDirection.TopLeft:
								// Left-side handles move Left and shrink Width by the same delta,
								// so the right edge stays fixed. The top handles below work the
								// same way for Top and Height.
								Left += mp.X - oldDragPoint.X;
								Width -= mp.X - oldDragPoint.X;
								break;
						}
						switch( resizeDirection )
						{
							case ResizeDirection.TopRight:
							case ResizeDirection.TopLeft:
							case ResizeDirection.Top:
								Top += mp.Y - oldDragPoint.Y;
								Height -= mp.Y - oldDragPoint.Y;
								Console.WriteLine( mp.Y );
								break;
							case ResizeDirection.BottomRight:
							case ResizeDirection.Bottom:
							case ResizeDirection.BottomLeft:
								Height += mp.Y - oldDragPoint.Y;
								break;
						}
					}
					// Keeping the latest point makes each move apply only its own increment.
					oldDragPoint = mp;
					// The report object is updated on every move, not only when the drag ends.
					SynchronizeToReportObject();
				}
			}
		
			public override void SynchronizeToControl()
			{
				base.SynchronizeToControl ();
				// Grows the bounds set by the base call by 3 pixels per side. An object at X=50
				// with width 100 gives Left 47 and Width 106, the inverse of
				// SynchronizeToReportObject.
				Left -= 3;
				Width += 6;
				Top -= 3;
				Height += 6;
			}

			public override void SynchronizeToReportObject()
			{
				reportObject.X = Left + 3;
				reportObject.Y = Top + 3;
				reportObject.Width = Width - 6;
				reportObject.Height = Height - 6;
				Invalidate();
			}

			protected override void OnResize(EventArgs e)
			{
				base.OnResize (e);
				// The handle positions depend on the size, so a resize needs a repaint.
				Invalidate();
			}
	}
}
