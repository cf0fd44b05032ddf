/*
 * Holds one node of a tree over data rows: its row, parent, child list, depth and display flags.
 * Level and the flags are plain settable values that are never derived from Parent or Children, so
 * the code that builds the tree must keep them consistent.
 */
namespace Renlabex.Controls {
    using System.Collections.Generic;
    using System.Data;

    public class RenlabexGridNode {
        private bool lastNode = false;
        private bool expanded = false;
        private int level = 0;
        private DataRowView data;
        private bool hasParent = false;
        private bool hasChildren = false;

        private List<RenlabexGridNode> children = new List<RenlabexGridNode>();

        private RenlabexGridNode parent = null;

        public RenlabexGridNode() {
        }

        public bool LastNode {
            get { return lastNode; }
            set { lastNode = value; }
        }

        public bool Expanded {
            get { return expanded; }
            set { expanded = value; }
        }

        public int Level {
            get { return level; }
            set { level = value; }
        }

        public DataRowView Data {
            get { return data; }
            set { data = value; }
        }

        public bool HasParent {
            get { return hasParent; }
            set { hasParent = value; }
        }

        public bool HasChildren {
            get { return hasChildren; }
            set { hasChildren = value; }
        }

        /// <summary>
        /// The list itself can be changed, and adding a node here does not set its Parent or this
        /// node's HasChildren.
        /// </summary>
        public List<RenlabexGridNode> Children {
            get { return children; }
        }
        public RenlabexGridNode Parent {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Membership is tested by reference against the given node's child list rather than
        /// through Parent, and a null argument throws when its children are read.
        /// </summary>
        public bool IsChildOf(RenlabexGridNode parent) {
            foreach (RenlabexGridNode child in parent.children) {
                if (child == this) {
                    return true;
                }
            }
            return false;
        }
    }
}
