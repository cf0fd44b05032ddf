/*
 * A tab that lists every relationship of the current record in a tree, with one root node per
 * relationship label and one child node per related record. Load stores the record id, sets which
 * buttons are enabled or shown, and rebuilds the tree from tblRelData joined to tblRel; New clears
 * the tree and disables the buttons. Child nodes carry a Tag of {record id, rel_data_id}, and root
 * nodes carry one only for variable relationships, where record_type_r is non-empty. The create
 * and remove handlers change data and then rebuild the tree through Load with the stored record
 * id, so Load must have run first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Tabs
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for Relationships.
	/// </summary>
	public class Relationships : System.Windows.Forms.UserControl, Renlabex.Omega.Controls.ITab
	{
		// ====================================================================
		// Control Variables
		// ====================================================================
		private Renlabex.Omega.Controls.SecureButton cmdEditRelationship;
		private System.Windows.Forms.TreeView tvRelationships;
		private Renlabex.Omega.Controls.SecureButton cmdCreateRelationship;
		private Renlabex.Omega.Controls.SecureButton cmdRemoveRelationship;
		private System.Windows.Forms.Label label1;
		private Renlabex.Omega.Controls.SecureButton cmdCreateMarriage;
		/// <summary>
		/// Set only by Load, and read by the handlers that reload the tree after a change.
		/// </summary>
		private string recordId;
		private System.ComponentModel.Container components = null;

		public Relationships()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// ====================================================================
		// Cleanup
		// ====================================================================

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

		// ====================================================================
		// Designer
		// ====================================================================

		private void InitializeComponent()
		{
			this.cmdEditRelationship = new Renlabex.Omega.Controls.SecureButton();
			this.tvRelationships = new System.Windows.Forms.TreeView();
			this.cmdCreateRelationship = new Renlabex.Omega.Controls.SecureButton();
			this.cmdRemoveRelationship = new Renlabex.Omega.Controls.SecureButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdCreateMarriage = new Renlabex.Omega.Controls.SecureButton();
			this.SuspendLayout();
			// 
			// cmdEditRelationship
			// 
			this.cmdEditRelationship.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.cmdEditRelationship.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdEditRelationship.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEditRelationship.Location = new System.Drawing.Point(600, 64);
			this.cmdEditRelationship.Name = "cmdEditRelationship";
			this.cmdEditRelationship.SecurityFunction = "Modules\\Membership\\Features\\Edit Relationship";
			this.cmdEditRelationship.Size = new System.Drawing.Size(120, 24);
			this.cmdEditRelationship.TabIndex = 27;
			this.cmdEditRelationship.Text = "Edit Relationship";
			this.cmdEditRelationship.Visible = false;
			this.cmdEditRelationship.Click += new System.EventHandler(this.cmdEditRelationship_Click);
			// 
			// tvRelationships
			// 
			this.tvRelationships.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tvRelationships.ImageIndex = -1;
			this.tvRelationships.Location = new System.Drawing.Point(8, 8);
			this.tvRelationships.Name = "tvRelationships";
			this.tvRelationships.SelectedImageIndex = -1;
			this.tvRelationships.Size = new System.Drawing.Size(584, 152);
			this.tvRelationships.TabIndex = 25;
			this.tvRelationships.DoubleClick += new System.EventHandler(this.tvRelationships_DoubleClick);
			this.tvRelationships.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvRelationships_AfterSelect);
			// 
			// cmdCreateRelationship
			// 
			this.cmdCreateRelationship.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCreateRelationship.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdCreateRelationship.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCreateRelationship.Location = new System.Drawing.Point(600, 96);
			this.cmdCreateRelationship.Name = "cmdCreateRelationship";
			this.cmdCreateRelationship.SecurityFunction = "Modules\\Membership\\Features\\Create Relationship";
			this.cmdCreateRelationship.Size = new System.Drawing.Size(120, 24);
			this.cmdCreateRelationship.TabIndex = 24;
			this.cmdCreateRelationship.Text = "Create Relationship";
			this.cmdCreateRelationship.Visible = false;
			this.cmdCreateRelationship.Click += new System.EventHandler(this.cmdCreateRelationship_Click);
			// 
			// cmdRemoveRelationship
			// 
			this.cmdRemoveRelationship.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.cmdRemoveRelationship.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdRemoveRelationship.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemoveRelationship.Location = new System.Drawing.Point(600, 32);
			this.cmdRemoveRelationship.Name = "cmdRemoveRelationship";
			this.cmdRemoveRelationship.SecurityFunction = "Modules\\Membership\\Features\\Remove Relationship";
			this.cmdRemoveRelationship.Size = new System.Drawing.Size(120, 24);
			this.cmdRemoveRelationship.TabIndex = 26;
			this.cmdRemoveRelationship.Text = "Remove Relationship";
			this.cmdRemoveRelationship.Click += new System.EventHandler(this.cmdRemoveRelationship_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(600, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 28;
			this.label1.Text = "Run Wizard to:";
			// 
			// cmdCreateMarriage
			// 
			this.cmdCreateMarriage.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCreateMarriage.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdCreateMarriage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCreateMarriage.Location = new System.Drawing.Point(600, 128);
			this.cmdCreateMarriage.Name = "cmdCreateMarriage";
			this.cmdCreateMarriage.SecurityFunction = "Modules\\Membership\\Features\\Create A Marriage";
			this.cmdCreateMarriage.Size = new System.Drawing.Size(120, 24);
			this.cmdCreateMarriage.TabIndex = 29;
			this.cmdCreateMarriage.Text = "Create a Marriage";
			this.cmdCreateMarriage.Click += new System.EventHandler(this.cmdCreateMarriage_Click);
			// 
			// Relationships
			// 
			this.Controls.Add(this.cmdCreateMarriage);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdEditRelationship);
			this.Controls.Add(this.tvRelationships);
			this.Controls.Add(this.cmdCreateRelationship);
			this.Controls.Add(this.cmdRemoveRelationship);
			this.Name = "Relationships";
			this.Size = new System.Drawing.Size(728, 168);
			this.ResumeLayout(false);
		}
		
		// ====================================================================
		// Events
		// ====================================================================

		//Create a new relationship
		private void cmdCreateRelationship_Click(object sender, System.EventArgs e)
		{
			//Run Wizard
			ModuleManager.ReturnMethod("CreateRelationshipWizard").Invoke(new object[0]);

			//Reload
			Load(recordId);
		}

		//Remove Relationship (Variable)
		private void cmdRemoveRelationship_Click(object sender, System.EventArgs e)
		{
			//Check for selection
			if (tvRelationships.SelectedNode == null) {return;}

			//Is it a root node?
			TreeNode SelectedNode = tvRelationships.SelectedNode;
			// Only child nodes are acted on, because a root node's Tag may be null or may describe
			// the heading rather than a single link.
			if (SelectedNode.Parent == null){return;}

			//Declare
			string relData;
			// This local shadows the field: it holds the selected node's record, while the final
			// reload uses this.recordId.
			string recordId;
			string relType;
			string relDataA;
			string relDataB;
			string relId;

			//Populate
			object[] SelectedTag = (object[])tvRelationships.SelectedNode.Tag;
			// Index 0 is the related record id and index 1 the rel_data_id, in the order
			// CreateRelNode stores them.
			recordId = SelectedTag[0].ToString();
			relData = SelectedTag[1].ToString();

			//Get relData
			DataTable lookupRD = DataManager.Query("SELECT * FROM tblRelData INNER JOIN tblRel ON tblRelData.rel_id = tblRel.rel_id WHERE rel_data_id = " + relData);
			// Assumes the link row still exists; if the query returns no rows, Rows[0] throws.
			relType = lookupRD.Rows[0]["record_type_r"].ToString();
			relDataA = lookupRD.Rows[0]["rel_data_a"].ToString();
			relDataB = lookupRD.Rows[0]["rel_data_b"].ToString();
			relId = lookupRD.Rows[0]["rel_id"].ToString();

			//Check security
			if (relType != "")
			{
				bool allowDelete = true;
				object ok = ModuleManager.Signal("canDelete", relDataB);
				// Any non-null reply from a canDelete handler blocks the delete; only a null reply
				// lets it proceed.
				if(ok != null){allowDelete = false;}
				if (!allowDelete) 
				{
					MessageBox.Show("Sorry this relationship cannot be deleted as it is already attached to data in other parts of the system.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}

			// Confirm
			if (MessageBox.Show("Are you sure you wish to delete this relationship?", "Omega.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes){return;}

			//Create Filter
			DataManager.Execute("DELETE FROM tblRelData WHERE rel_data_id = " + relData);

			//Delete Record
			//Check Variable Relationship
			if (relType != "")
			{
				string recordX;

				//Which Record
				if (relDataA == recordId)
				{
					// recordX is the end of the link that is not the node's record; for example,
					// with rel_data_a 10, rel_data_b 20 and node record 10, recordX is 20.
					recordX = relDataB;
				}
				else
				{
					recordX = relDataA;
				}

				//Check Count
				string countResult = DataManager.ReturnValue("SELECT COUNT(*) FROM tblRelData WHERE (rel_data_a = " + recordX + " OR rel_data_b = " + recordX + ") AND rel_id = " + relId).ToString();
				// The count is taken after the selected link is deleted. For example, if recordX
				// had three links in this relationship, this delete leaves 2 and nothing more
				// happens, while a later delete that leaves 1 triggers the removal below.
				int countRecords = int.Parse(countResult);

				//Delete
				if (countRecords == 1)
				{
					// deleteRecordPriority is signalled before deleteRecord, and the remaining
					// tblRelData rows where recordX is rel_data_b are removed last.
					ModuleManager.Signal("deleteRecordPriority", recordX);
					ModuleManager.Signal("deleteRecord", recordX);
					DataManager.Execute("DELETE FROM tblRelData WHERE rel_data_b = " + recordX + " AND rel_id = " + relId);
				}
			}

			//Log Message
			LogManager.LogMessage("2002", relData);

			//Reload
			Load(this.recordId);
		}

		#region ITab Members

		//Get
		public string Title
		{
			//Return Name
			get {return "Relationships";}
		}

		// New
		public void New()
		{
			//Blank All
			tvRelationships.Nodes.Clear();

			//Disable Controls
			cmdCreateRelationship.Enabled = false;
			cmdEditRelationship.Enabled = false;
			cmdRemoveRelationship.Enabled = false;
			// The marriage button is hidden here, and Load shows it again only for a matching
			// record type.
			cmdCreateMarriage.Visible = false;
		}

		//Load Data
		public void Load(string recordId)
		{
			//Set RecordId
			this.recordId = recordId;

			//Enable Controls
			cmdCreateRelationship.Enabled = true;
			cmdEditRelationship.Enabled = true;
			cmdRemoveRelationship.Enabled = true;

			//What type of record?
			string lookupRecord = DataManager.ReturnValue("SELECT record_type FROM tblRecord WHERE record_id = " + recordId).ToString();
			// The marriage button is shown only when the record's record_type is "1".
			if (lookupRecord == "1")
			{
				//Can Create Marriage
				cmdCreateMarriage.Visible = true;
			}
			else
			{
				//No Marriage
				cmdCreateMarriage.Visible = false;
			}

			//Blank Tree
			tvRelationships.Nodes.Clear();

			//Load Relationships
			DataTable Relationships = DataManager.Query("SELECT * FROM (tblRelData INNER JOIN tblRel ON tblRelData.rel_id = tblRel.rel_id) WHERE rel_data_a = " + recordId + " OR rel_data_b = " + recordId);
			// Each link row where this record is on either side produces one or more nodes.
			foreach (DataRow theRow in Relationships.Rows)
			{
				// Get the other side of the relationship
				string relRecordId = theRow["rel_data_a"].ToString();
				// relRecordId becomes the other end; for example, with rel_data_a 5, rel_data_b 9
				// and recordId 9, it becomes 5.
				if (relRecordId == recordId) {relRecordId = theRow["rel_data_b"].ToString();}

				//Get Record Type of Relationship
				string lookupRecordType = DataManager.ReturnValue("SELECT record_type FROM tblRecord WHERE record_id = " + relRecordId).ToString();

				//Get Record Type of Main side of Rel
				string relRecordType = DataManager.ReturnValue("SELECT record_type_a FROM tblRel WHERE rel_id = " + theRow["rel_id"].ToString()).ToString();

				//Get Rel Type Column
				string typeColumn = "rel_label_b";
				// If the other record's type differs from the relationship's record_type_a, the
				// heading uses rel_label_a, otherwise rel_label_b.
				if (lookupRecordType != relRecordType) {typeColumn = "rel_label_a";}

				//Check Variable Type
				if (theRow["record_type_r"].ToString() != "")
				{
					//Relationship A Type Record
					string recIdA = theRow["rel_data_b"].ToString();
					// In a variable relationship, the rel_data_b record is the shared one whose
					// name goes into the heading "label (name)".
					string nameA = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + recIdA).ToString();

					//Get others
					DataTable otherRels = DataManager.Query("SELECT * FROM (tblRelData INNER JOIN tblRel ON tblRelData.rel_id = tblRel.rel_id) WHERE (rel_data_b = " + recIdA + ") AND tblRelData.rel_id = " + theRow["rel_id"].ToString());

					//Check for Me
					if (recordId == recIdA){

						//Declare
						string nameOtherRel;

						//I am top
						nameOtherRel = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + relRecordId).ToString();

						//Create Cat
						CreateRelNode(theRow["rel_label_a"].ToString() + " (" + nameA + ")", recIdA, theRow["rel_data_id"].ToString(), nameOtherRel, relRecordId, theRow["rel_data_id"].ToString());

					} else {

						//I am Other Rel
						foreach (DataRow otherRow in otherRels.Rows)
						{
							//Declare
							string recIdB;
							// When this record is not the shared one, every other record linked to
							// the same shared record in this relationship is listed under one
							// heading, and this record itself is skipped. The heading's Tag keeps
							// the shared record and the current row's rel_data_id.
							string nameB;

							//Get data
							recIdB = otherRow["rel_data_a"].ToString();

							//Check it's not me
							if (recIdB == recordId){continue;}

							//Get name
							nameB = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + recIdB).ToString();

							//Create Cat
							CreateRelNode(theRow["rel_label_a"].ToString() + " (" + nameA + ")", recIdA, theRow["rel_data_id"].ToString(), nameB, recIdB, otherRow["rel_data_id"].ToString());
						}
					}
				}
				else
				{
					//Get Name
					string theName = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + relRecordId).ToString();

					//Create Node
					CreateRelNode(theRow[typeColumn].ToString(), null, null, theName, relRecordId, theRow["rel_data_id"].ToString());
				}
			}
			// All root nodes are expanded so that every related record is visible at once.
			tvRelationships.ExpandAll();
		}

		//Create Relationship
		public void CreateRelNode(string Cat, string CatRecordID, string CatRelDataID, string Name, string RecordID, string RelDataID)
		{	
			// Create Node (Cat)
			TreeNode TopNode = ReturnCat(Cat, CatRecordID, CatRelDataID);
			
			//Create Node for Name (RecordId, RelData)
			TreeNode Newnode = new TreeNode(Name);
			// This two-element layout is what the remove and double-click handlers cast and index.
			Newnode.Tag = new object[2] {RecordID, RelDataID};
			
			//Add to Top Node
			TopNode.Nodes.Add(Newnode);
		}

		//Return Parent Node
		public TreeNode ReturnCat(string Cat, string RecordID, string RelDataID)
		{
			// Root nodes are matched by their exact text, and the first match is returned
			// unchanged, so a later call with a different RecordID does not replace that node's
			// Tag.
			int loopThru = 0;
			while (loopThru < tvRelationships.Nodes.Count)
			{
				//Set
				TreeNode node = tvRelationships.Nodes[loopThru];
				
				//Check Text
				if (node.Text == Cat){
					return node;
				}

				//Loop
				loopThru++;
			}

			//Doesn't Exist - Create it
			TreeNode Topnode = new TreeNode(Cat);
			// A null RecordID leaves the root's Tag null, which hides the edit button when that
			// root is selected.
			if (RecordID != null){ Topnode.Tag = new object[2] {RecordID, RelDataID}; }
			tvRelationships.Nodes.Add(Topnode);

			//Return
			return Topnode;
		}

		//Save Data
		public void Save(string recordId)
		{
		}

		//Enable
		public void Enable()
		{
		}

		//Disable
		public void Disable()
		{
		}

		#endregion

		private void cmdEditRelationship_Click(object sender, System.EventArgs e)
		{
			//Validate
			if (tvRelationships.SelectedNode == null)
			{
				MessageBox.Show("Please select a relationship before choosing Edit.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			//Get Node Tag
			object[] SelectedTag = (object[])tvRelationships.SelectedNode.Tag;
			string recordId = SelectedTag[0].ToString();
			string recDataId = SelectedTag[1].ToString();

			//Get Other Rels
			DataTable otherRels = DataManager.Query("SELECT rel_data_id FROM tblRelData WHERE rel_data_a = " + recordId + " OR rel_data_b = " + recordId);
			string[] others = new string[otherRels.Rows.Count];
			int i = 0;

			//Which Relationship?
			string relId = DataManager.ReturnValue("SELECT rel_id FROM tblRelData WHERE rel_data_id = " + recDataId).ToString();

			//Store Data
			foreach (DataRow otherRow in otherRels.Rows)
			{
				others[i++] = otherRow["rel_data_id"].ToString();
			}
		}

		private void tvRelationships_DoubleClick(object sender, System.EventArgs e)
		{
			//Check Selected Node
			if (tvRelationships.SelectedNode != null)
			{
				//Check Is Root Node
				if (tvRelationships.SelectedNode.Parent == null){return;}

				//Validate - try to show record
				try
				{
					object[] SelectedTag = (object[])tvRelationships.SelectedNode.Tag;
					// The cast, the indexing and the loadRecord signal all sit inside the try, so
					// any exception from them shows the same message.
					ModuleManager.Signal("loadRecord", SelectedTag[0].ToString());
				}
				catch (Exception)
				{
					MessageBox.Show("Records of this type cannot be displayed in the main record area.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
		}

		/// <summary>
		/// The edit button is shown only for a root node that has a Tag, which means a
		/// variable-relationship heading. Load merely enables the button, and its visibility is
		/// decided here.
		/// </summary>
		private void tvRelationships_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//Validate
			if (tvRelationships.SelectedNode == null
				|| tvRelationships.SelectedNode.Parent != null
				|| tvRelationships.SelectedNode.Tag == null)
			{
				//Hide Button
				cmdEditRelationship.Visible = false;
			}
			else
			{
				//Show Button
				cmdEditRelationship.Visible = true;
			}
		}

		private void cmdCreateMarriage_Click(object sender, System.EventArgs e)
		{
			//Already Married?
			if (ModuleManager.Modules["Membership"].GetModuleData("record_id") != "")
			{
			}
			else
			{
			}
		}
	}
}
