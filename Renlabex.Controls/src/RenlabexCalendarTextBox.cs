/*
 * A text box for typed dates, starting from a "__/__/____" mask. KeyPress lets only digits
 * through, overwriting one character at a time, skipping the slash positions and restoring slashes
 * after the day and month. After each digit, TryReadDate parses the text into Date and raises
 * DateChanged. Up and Down move the date by a day, or by a month with Shift, and raise DateUp or
 * DateDown with the previous date. Setting Date reformats the text through LoadDate, and
 * Validating parses the text, blocking focus loss with a message when ForceValid is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	public class RenlabexCalendarTextBox : System.Windows.Forms.TextBox
	{
		private System.ComponentModel.Container components = null;
		private int day;
		private int month;
		private int year;
		private EventHandler DateChanged_evt;
		private RenlabexCalendarDateHandler DateDown_evt;
		private RenlabexCalendarDateHandler DateUp_evt;
		public bool ForceValid = false;


		public event EventHandler DateChanged
		{
			add
			{
				DateChanged_evt += value;
			}
			remove
			{
				DateChanged_evt -= value;
			}
		}

		/// <summary>
		/// DateTime.MinValue means no date, and LoadDate shows it as empty text.
		/// </summary>
		public DateTime date = DateTime.MinValue;
		public DateTime Date
		{
			get { return date; }
			set
			{
				date = value;
				LoadDate();
			}

		}
		public RenlabexCalendarTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			base.Text="__/__/____";
		}
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				try
				{
					// Text that parses to 1 January 1900 counts as no date and clears the box, and
					// unparsable text does the same through the catch.
					if(DateTime.Parse(value).CompareTo(DateTime.Parse("01/01/1900"))==0)
					{
						date = DateTime.MinValue;
						base.Text="";
					}
					else 
					{
						date = DateTime.Parse(value);
						base.Text = date.ToShortDateString();
					}
				}
				catch(Exception e)
				{
					date = DateTime.MinValue;
					base.Text="";
				};
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		



		private void InitializeComponent()
		{
			// 
			// RenlabexCalendarTextBox
			// 
			this.Size = new System.Drawing.Size(264, 20);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RenlabexCalendarTextBox_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RenlabexCalendarTextBox_KeyPress);
			this.Validating += new CancelEventHandler(RenlabexCalendarTextBox_Validating);
			this.KeyUp += new KeyEventHandler(RenlabexCalendarTextBox_KeyUp);
		}

		private bool processKeyUp=false;	// Should we process date up/down keys?
		public bool ProcessKeyUp
		{
			get { return processKeyUp; }
			set { processKeyUp = value; }
		}
		private void RenlabexCalendarTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int p = SelectionStart;
			           
			if(e.KeyChar==46) e.Handled=true;	// No periods
			else
				if(e.KeyChar==8) e.Handled=false;	// Allow backspaces
			else
			{
				if(char.IsControl(e.KeyChar))
				{
					processKeyUp=true;
				}
			// Indexes 2 and 5 hold the slashes, so the caret steps past them and the key is
			// dropped. For example, a digit typed at 2 only moves the caret to 3.
			if(p==2 || p==5){ SelectionStart += 1; e.Handled=true; return;}	// Can't edit in the slashes
			if(p==10) {e.Handled=true; return;}								// EOL
			if(!char.IsNumber(e.KeyChar)) {e.Handled=true; return;}			// Only pass number through
			if(char.IsNumber(e.KeyChar)) // Only take numbers
			{
				// Replacing a one-character selection overwrites in place, keeping the mask's
				// length fixed.
				Select(SelectionStart,1);
				SelectedText = e.KeyChar.ToString();
				e.Handled=true;
				
				// After the second day digit, the slash at index 2 is added or restored and the
				// caret jumps to the month.
				if(p==1)	// user typed along day part
				{
					StringBuilder dt;
					dt = new StringBuilder(base.Text);
					if(base.Text.Length<3)
					{
						dt.Append("/");
						base.Text = dt.ToString();
					}
					if(base.Text[2]!='/')
					{
						dt[2]='/';
						base.Text=dt.ToString();
					}
					SelectionStart=3;
				}
				if(p==4)	// user typed along month part
				{
					StringBuilder dt;
					dt = new StringBuilder(base.Text);
					if(base.Text.Length<6)
					{
						dt.Append("/");
						base.Text = dt.ToString();
					}
					if(base.Text[5]!='/')
					{
						dt[5]='/';
						base.Text=dt.ToString();
					}
					SelectionStart=6;
				}
				TryReadDate();
			}
		}
	}
		/// <summary>
		/// Parse failures are swallowed and Date is left unchanged, so DateChanged fires only after
		/// a successful parse, possibly mid-typing.
		/// </summary>
		public	void TryReadDate()
		{
			try
			{
				this.Date = DateTime.Parse(Text);
				if(DateChanged_evt!=null) DateChanged_evt (this, new EventArgs());
			}
			catch(Exception ex)
			{
			}
		}
		/// <summary>
		/// Unlike TryReadDate, a failed parse resets date to MinValue and throws, which Validating
		/// and the arrow handlers rely on.
		/// </summary>
		public void ReadDate()
		{
			try
			{
				this.Date=DateTime.Parse(Text);
			}
			catch (Exception ex)
			{
				date = DateTime.MinValue;
				throw new Exception("Invalid Date Format");
			}
		}
		public	void LoadDate()
		{
			if(date==DateTime.MinValue)
				Text="";
			else
			{
				day=date.Day;
				month=date.Month;
				year = date.Year;
				bool IsOK=false;
				try
				{
					DateTime d = DateTime.Parse(Text);
					if(d==date)
						IsOK=true;
				}
				catch(Exception ex){}
				// The text is rewritten only when it doesn't already parse to the same date, so an
				// equal date typed in another form is kept.
				if(!IsOK)
					Text = day.ToString().PadLeft(2,'0') + "/"
						+ month.ToString().PadLeft(2,'0') + "/" +
						year.ToString().PadLeft(4,'0');
	
			}
			
		}
		private void RenlabexCalendarTextBox_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				// Empty text, or the untouched mask, is a valid "no date" and never triggers the ForceValid prompt.
				if(this.Text=="" || this.Text=="__/__/____")
				{
					this.date=DateTime.MinValue;
					return;
				}
				ReadDate();
			}
			catch(Exception ex)
			{
				// With ForceValid off, bad text stays in the box while date has already been reset
				// by ReadDate.
				if(ForceValid)
				{
		
					MessageBox.Show("Please enter a valid date.", "Date Entry Error",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel=true;
				}
			};

		}


		private void RenlabexCalendarTextBox_KeyUp(object sender, KeyEventArgs e)
		{
		}
		public event RenlabexCalendarDateHandler DateUp
		{
			add
			{
				DateUp_evt += value;
			}
			remove
			{
				DateUp_evt -= value;
			}
		}
		public event RenlabexCalendarDateHandler DateDown
		{
			add
			{
				DateDown_evt += value;
			}
			remove
			{
				DateDown_evt -= value;
			}
		}

		private void RenlabexCalendarTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			int p =SelectionStart;
			if(e.KeyCode==Keys.Up)	// Process date up
			{

					// The date captured before ReadDate is what the DateUp handlers receive.
					DateTime oldDate=date;
					try
					{
						ReadDate();
						// ModifierKeys must equal Shift exactly, so Ctrl+Shift still moves by one
						// day.
						if(Control.ModifierKeys==Keys.Shift)
							Date=Date.AddMonths(1);
						else
							Date=Date.AddDays(1);
						LoadDate();
						if(DateUp_evt!=null) DateUp_evt(this,oldDate);
						if(DateChanged_evt!=null) DateChanged_evt (this, new EventArgs());
					}
					catch(Exception ex)
					{
						// Both a failed parse and a date overflow land here, and the key is still
						// marked handled.
						MessageBox.Show(ex.Message);
						MessageBox.Show(ex.StackTrace);
					}
			

				e.Handled = true;
			}
			else if (e.KeyCode==Keys.Down)   // Process date down
			{
					DateTime oldDate=date;
					try
					{
						ReadDate();
						if(Control.ModifierKeys==Keys.Shift)
							Date=Date.AddMonths(-1);
						else
							Date=Date.Subtract(TimeSpan.FromDays(1));
						LoadDate();
						if(DateDown_evt!=null) DateDown_evt(this,oldDate);
						if(DateChanged_evt!=null) DateChanged_evt (this, new EventArgs());
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
						MessageBox.Show(ex.StackTrace);
					}
				e.Handled = true;
			}
		}
	}
}
