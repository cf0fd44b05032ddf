/*
 * Serializable holder of a field name, width and position, defaulting to an empty name, width 100
 * and position 0; every setter stores any value without checking it.
 */
using System;

namespace Renlabex.Reports.Output.Layout {
	[Serializable()]
	public class ListedField {
        private string fieldName = "";
		public string FieldName {
			get {
				return this.fieldName;
			}
			set {
				this.fieldName = value;
			}
		}
        private int width = 100;
		public int Width {
			get {
				return this.width;
			}
			set {
				this.width = value;
			}
		}
        private int position = 0;
		public int Position {
			get {
				return this.position;
			}
			set {
				this.position = value;
			}
		}

        public ListedField () { }



	}
}
