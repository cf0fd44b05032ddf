using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Help button that locates the manual by file name and opens it at Topic, or at the contents
	/// when no topic is set.
	/// </summary>
	public class ManualHelpButton : ImageButton
	{
		private string helpFilePath = "";
		private string helpFile = "";
		private IconSizes iconSize = IconSizes.x32;
		private string topic = "";
		private System.ComponentModel.IContainer components = null;

		public ManualHelpButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Searches the executable folder first. After that it tries paths relative to the current
		/// working directory, not to the executable. Throws if none of them exist.
		/// </summary>
		private string GetHelpFilePath(string helpFile)
		{
			//If the help file is found in EXE directory
			string exePath =	System.IO.Path.GetDirectoryName(Application.ExecutablePath) +
								"\\" + helpFile;
			if (File.Exists(exePath))
				return exePath;
			else
			{
				//If the help file is found beside the EXE directory (there is a Help folder)
				exePath = "..\\Help\\" + helpFile; 
				if (File.Exists(exePath))
					return exePath;
				else
				{
					//If the help file is found beside the EXE directory (there is a Manuals folder)
					exePath = "..\\..\\..\\..\\Documentation\\Manuals\\" + helpFile;
					if (File.Exists(exePath))
						return exePath;
					else
						throw new FileNotFoundException("The help file " + helpFile + " could not be found.");
				}
			}
		}

		public string HelpFile
		{
			get { return helpFile; }
			set 
			{
				helpFile = value;
				try
				{
					// A missing file leaves the previous path in place. If the file was never
					// found, the path stays empty and the click reports the file as missing.
					helpFilePath = GetHelpFilePath(value);
				}
				catch(FileNotFoundException)
				{
					// do nothing. this error will be
					// processed later when the help file
					// is actually opened.
				}
			}
		}

		public IconSizes IconSize
		{
			get { return iconSize; }
			set 
			{ 
				iconSize = value;
				// Values outside the listed sizes keep the current images.
				switch(iconSize)
				{
					case IconSizes.x32:
						ImageOff = Properties.Resources.help2_32_shadow;
						ImageOn = Properties.Resources.help2_32_plain ; 
						break;
					case IconSizes.x24:
						ImageOff = Properties.Resources.help2_24_shadow ; 
						ImageOn = Properties.Resources.help2_24_plain ; 
						break;
					case IconSizes.x16:
						ImageOff = Properties.Resources.help2_16_shadow;
						ImageOn = Properties.Resources.help2_16_plain; 
						break;
				}
			}
		}

		public string Topic
		{
			get { return topic; }
			set { topic = value; }
		}

		private void ManualHelpButton_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(helpFilePath))
			{
				Prompt.Error("Sorry, the help file " + helpFile + " could not be found on your system." +
					" Please contact support to obtain a copy of this file.", "Help File Missing");
			}
			else if (string.IsNullOrEmpty(topic))
			{
				Help.ShowHelp(Form.ActiveForm, helpFilePath, HelpNavigator.TableOfContents);
			}
			else
			{
				// A topic name maps to the page "<Topic>.htm" inside the help file.
				Help.ShowHelp(Form.ActiveForm, helpFilePath, HelpNavigator.Topic, topic + ".htm");
			}
		}

		// <summary> 
		// Clean up any resources being used.
		// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ManualHelpButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ImageOff = Renlabex.Controls.Properties.Resources.help2_32_shadow;
			ImageOn = Renlabex.Controls.Properties.Resources.help2_32_plain;
			this.Name = "ManualHelpButton";
			this.Size = new System.Drawing.Size(32, 32);
			this.Click += new System.EventHandler(this.ManualHelpButton_Click);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
