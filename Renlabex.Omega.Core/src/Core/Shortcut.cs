/*
 * Recognises a keyboard chord: one fixed modifier state plus a set of keys pressed in any order.
 * Once the chord is complete, it looks up a method by its name string through ModuleManager and
 * calls it with no arguments. Handle is fed each key event and records matched keys in matched,
 * which it clears when the chord completes or is broken.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Allows the registration of shortcut keys and a method to call if those keys are pressed
	/// </summary>
	public class Shortcut
	{
		private ArrayList keys;
		private int modifiers = 0;
		private string method;
		private ArrayList matched = new ArrayList();
		private string description;
		private string name;

		/// <summary>
		/// A shortcut object
		/// </summary>
		/// <param name="Modifiers">Shortcut key modifiers, eg Control, Alt</param>
		/// <param name="Keys">Array of key codes</param>
		/// <param name="Method">A string containing the method name in the format 'Interface.Method'</param>
		public Shortcut(int Modifiers, ArrayList Keys, string Method)
		{
			// Cloned so later changes to the caller's list do not alter which keys this shortcut
			// waits for.
			keys = (ArrayList)Keys.Clone();
			modifiers = Modifiers;
			method = Method;
		}

		/// <summary>
		/// A description of the shortcut function.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// A friendly name for the shortcut
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Shortcut modifiers, eg Control, Alt, etc
		/// </summary>
		public int Modifiers
		{
            get { return modifiers; }
		}

		/// <summary>
		/// An array of key codes for the shortcut move
		/// </summary>
		public ArrayList Keys
		{
            get { return keys; }
		}

		/// <summary>
		/// Returns true if this shortcut has received all keystrokes
		/// </summary>
		public bool Matched
		{
			get { return matched.Count == keys.Count; }
		}

		/// <summary>
		/// Handles keyboard input, returning true if all keystrokes have been received
		/// </summary>
		public bool Handle(KeyEventArgs e)
		{
            // Modifiers must be exactly equal, so a Control shortcut ignores Control+Shift events,
            // and such events leave progress untouched.
            if ((int)e.Modifiers != this.Modifiers) return false;

			if (keys.Contains(e.KeyValue))
			{
				if (!matched.Contains(e.KeyValue))
				{
					matched.Add(e.KeyValue);
				}

				// Example: Keys {A, B} with Control. Ctrl+B adds B and returns false. Ctrl+A then
				// brings the count to 2, clears matched and invokes the method, so order does not
				// matter.
				if (matched.Count == keys.Count)
				{
                    matched.Clear();
                    Renlabex.Omega.Core.Interfaces.IMethod m = Renlabex.Omega.Core.Managers.ModuleManager.ReturnMethod(method);

                    m.Invoke(new object[0]);

					return true;
				}
			}
			else if (!e.Shift && !e.Alt && !e.Control)
			{
				matched.Clear();
			}

		return false;

		}
	}
}
