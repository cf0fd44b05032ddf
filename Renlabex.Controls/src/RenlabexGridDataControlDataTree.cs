/*
 * Flattens a self-referencing DataTable, the owner grid's DataSource, into a display-ordered list
 * of RenlabexGridNode rows. Each row's key is column 0 and its parent key sits in the GroupField
 * column, with 0 marking roots. Only branches whose key text is in expandedNodes are included, and
 * because that list holds keys rather than nodes, expansion survives every rebuild by GetChildren.
 * ReturnVisibleRows turns the owner's VScrollPosition into the slice of rows to paint and caches
 * where that slice started, so later calls resume from there; ReturnRowTop and ReturnRowAtPoint
 * rely on the same cache.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Collections.Generic;

namespace Renlabex.Controls {
  public class RenlabexGridDataControlDataTree : IRenlabexGridDataControl {
    private RenlabexGrid Owner;
    private string groupField;
    /// <summary>
    /// Key texts (column 0 ToString) of expanded rows; GetChildren compares against these.
    /// </summary>
    private List<string> expandedNodes = new List<string>();
    private int i_totalHeight = 0;
    /// <summary>
    /// Cache from the last ReturnVisibleRows: the scroll position, the index of the first shown
    /// row, and that row's top in pixels.
    /// </summary>
    private int i_lastVPosition = 0;
    private int i_lastStartIdx = 0;
    private int i_lastStartHeight = 0;
    private List<RenlabexGridNode> treeRows = new List<RenlabexGridNode>();
    private ArrayList lastShownRows;
    /// <summary>
    /// Zero or negative: how many pixels of the first shown row lie above the visible area.
    /// </summary>
    private int i_fractionOffset;
    /// <summary>
    /// Column whose value identifies a row for ReturnRowWithValue and RenlabexGridRow.Value; -1
    /// means none.
    /// </summary>
    private int i_rowValueColumnIndex = 0;

    public RenlabexGridDataControlDataTree(RenlabexGrid owner) {
      this.Owner = owner;
    }

    public string GroupField {
      get { return this.groupField; }
      set { this.groupField = value; }
    }

    public List<string> ExpandedNodes {
      get { return this.expandedNodes; }
    }
    public void ToggleExpansion(int index, string groupValue) {
      RenlabexGridNode node = this.treeRows[index];
      node.Expanded = !node.Expanded;
      // groupValue must be the row's key text, or GetChildren won't find it.
      if (this.expandedNodes.Contains(groupValue))
        this.expandedNodes.Remove(groupValue);
      else
        this.expandedNodes.Add(groupValue);
      // Zero makes TotalHeight sum the rows again, and the node list is rebuilt from
      // expandedNodes, replacing the node whose flag was flipped above.
      this.i_totalHeight = 0;
      this.treeRows = this.GetChildren("0", 0, null);
      this.Owner.Invalidate();
      this.Owner.Behaviour.TestScrollBars();
    }

    private List<RenlabexGridNode> GetChildren(string parent, int level, RenlabexGridNode parentNode) {
      List<RenlabexGridNode> childList = new List<RenlabexGridNode>();
      DataView dv = new DataView(this.Owner.DataSource);
      // The parent key is appended without quotes, so with GroupField P and parent 5 the filter
      // reads "P = 5".
      dv.RowFilter = this.groupField + " = " + parent;
      RenlabexGridNode lastNode = null;

      foreach(DataRowView drv in dv) {
        RenlabexGridNode r = new RenlabexGridNode();
        r.Data = drv;
        r.Level = level;
        r.Parent = parentNode;
        // Every root row is flagged LastNode, while nested rows get HasParent and only the final
        // one at their level becomes LastNode below.
        if (parent != "0")
          r.HasParent = true;
        else
          r.LastNode = true;
        childList.Add(r);

        // A second view, filtered on this row's key, shows whether the row has children even while
        // it is collapsed.
        DataView checkDV = new DataView(this.Owner.DataSource);
        checkDV.RowFilter = this.groupField + " = " + drv[0].ToString();
        if (checkDV.Count > 0) r.HasChildren = true;

        if (this.expandedNodes.Contains(drv[0].ToString())) {
          r.Expanded = true;
          // Descendants are inserted right after their parent, so the list is in display order.
          // For example, roots 1 and 2, with 1 expanded over child 3, yield 1, 3, 2. Children
          // receives every descendant from the recursion, not only direct children.
          List<RenlabexGridNode> theseChildren = this.GetChildren(drv[0].ToString(), level + 1, r);
          foreach (RenlabexGridNode rChild in theseChildren) {
            childList.Add(rChild);
            r.Children.Add(rChild);
          }
        }
        lastNode = r;
      }
      if (lastNode != null) { 
        lastNode.LastNode = true;
      }

      return childList;
    }

    public int TotalHeight {
      get {
        // Zero doubles as "not computed", so an empty list is summed again on each read.
        if (this.i_totalHeight == 0) {
          this.i_totalHeight = 0;
          for (int i = 0; i < this.treeRows.Count; i++) { 
            int rowheight = this.Owner.Behaviour.CalculateRowHeight(i, this.Owner.DefaultRowHeight, this.Owner.Behaviour.ReturnRowStyle(i));
            this.i_totalHeight += rowheight;
          }
        }
        return this.i_totalHeight;
      }
      set {
        this.i_totalHeight = value;
        this.lastShownRows = new ArrayList();
        this.ReturnVisibleRows();
        // Zeroing the cache makes the next ReturnVisibleRows scan from row 0.
        this.i_lastVPosition = 0;
        this.i_lastStartIdx = 0;
        this.i_lastStartHeight = 0;
      }
    }

    public List<RenlabexGridNode> TreeRows {
      get { return this.treeRows; }
    }

    public void DataSourceChanged() {
      this.treeRows = this.GetChildren("0", 0, null);
      this.Owner.Invalidate();
    }

    public ArrayList ReturnVisibleRows() { // Returns an ArrayList of RenlabexGridRows
      this.i_totalHeight = 0;
      // Rows are built on demand when none exist; an empty source is queried again on every call.
      if (treeRows.Count == 0) treeRows = this.GetChildren("0", 0, null);
      int totalHeight = 0;                      // The pixel height that has been rendered
      int rowHeight = 0;                        // The heights of the individual rows;
      bool started = false;                     // Flag to determine whether we have started rendering yet
      this.lastShownRows = new ArrayList();
      this.i_fractionOffset = 0;

      // Determine the actual first record we should start rendering
      int i = 0;
      RenlabexGridRowStyle rowStyle;
      // Scrolling down or staying put resumes from the cached first row; scrolling up walks back
      // from it.
      if (!(Owner.VScrollPosition < i_lastVPosition)) {
        i = i_lastStartIdx;
        totalHeight = i_lastStartHeight;
      } else {
        int tempTotalHeight = i_lastStartHeight;
        // Row heights are subtracted until a row's top is above the scroll position. The loop
        // stops before row 0, leaving i and totalHeight at 0, which is row 0's top.
        for (int j = i_lastStartIdx-1; j > 0; j--) {
          rowStyle = Owner.Behaviour.ReturnRowStyle(j);
          int rowHeight2 = Owner.Behaviour.CalculateRowHeight(j, Owner.DefaultRowHeight, rowStyle);
          tempTotalHeight -= rowHeight2;
          if (tempTotalHeight < Owner.VScrollPosition) {
            i = j;
            totalHeight = tempTotalHeight;
            break;
          }
        }
      }

      for (int j = i; j < this.treeRows.Count; j++) {
        RenlabexGridRow drow = new RenlabexGridRow(Owner, j);
        drow.Height = Owner.DefaultRowHeight;
        drow.MaxHeight = Owner.Behaviour.CalculateRowHeight(j, drow.Height, Owner.Behaviour.ReturnRowStyle(j));
        // if we've changed the height of the row because we expanded it, keep a track of this:
        rowHeight = drow.MaxHeight;
        // The first row whose bottom reaches the scroll position starts the slice. With 20-pixel
        // rows and a scroll of 30, row 1 spans 20 to 40, so it starts with offset -10 and Top -10,
        // and row 2 gets Top 10.
        if (totalHeight + drow.MaxHeight >= Owner.VScrollPosition && !started) {
          i_lastStartIdx = j;
          i_lastStartHeight = totalHeight;
          started = true;
          i_fractionOffset = totalHeight - Owner.VScrollPosition;
        }
        if (started) {
          drow.Top = totalHeight - this.i_lastStartHeight + i_fractionOffset;
          this.lastShownRows.Add(drow);
        }
        // The row is added before this test, so the row crossing the bottom edge is included.
        if (totalHeight > Owner.VScrollPosition + Owner.DisplayRectangle.Height) {
          break;
        }
        totalHeight += rowHeight;
      }
      this.i_lastVPosition = Owner.VScrollPosition;
      return this.lastShownRows;
    }

    public object ReturnRowData(int Row, int Column) {
      string columnName = Owner.Columns[Column].Name;
      if (Owner.DataSource.Columns.Contains(columnName)) {
        return treeRows[Row].Data[columnName].ToString();
      }
      else {
        // Columns the source lacks by name are read by position.
        if (Owner.DataSource.Columns.Count > Column)    // assume the columns are in the correct order
          return treeRows[Row].Data[Column].ToString();
        else
          throw new RenlabexGridException("No column data found from data source");
      }
    }

    public void SetRowData(int Row, int Column, object Data) {
    }

    public RenlabexGridRow ReturnRowAtPoint(Point P) {
      if (lastShownRows == null)
        return null;
      else {
        foreach (RenlabexGridRow r in lastShownRows) {
          // Row spans are shifted by the border and heading; the top edge is exclusive and the
          // bottom edge inclusive.
          if (P.Y > r.Top + Owner.BorderWidth + Owner.HeadingHeight && P.Y <= r.Top + r.MaxHeight + Owner.BorderWidth + Owner.HeadingHeight) {
            return r;
          }
        }
        return null;
      }
    }

    public RenlabexGridRow ReturnRowWithValue(object Data) {
      int i = 0;
      foreach (RenlabexGridNode r in treeRows) {
        // Linear scan comparing string forms; the first match wins.
        if (r.Data[i_rowValueColumnIndex].ToString() == Data.ToString()) {
          return ReturnRenlabexGridRow(i);
        }
        i++;
      }
      return null;
    }

    public RenlabexGridRow ReturnRenlabexGridRow(int RowIndex) {
      return this.ReturnRenlabexGridRow(RowIndex, false);
    }

    public RenlabexGridRow ReturnRenlabexGridRow(int RowIndex, bool noTop) {
      RenlabexGridRow r = new RenlabexGridRow(Owner, RowIndex);
      if (i_rowValueColumnIndex != -1)
        r.Value = treeRows[RowIndex].Data[i_rowValueColumnIndex];
      foreach(RenlabexGridColumn col in Owner.Columns) {
        // Columns with no data in the source are left unset, since their exception is swallowed.
        try {
          r[col.Index].Value = ReturnRowData(RowIndex, col.Index);
        }
        catch(RenlabexGridException) { }
      }
      // noTop skips the walk in ReturnRowTop.
      if(!noTop) r.Top = ReturnRowTop(RowIndex);
      return r;
    }

    /// <summary>
    /// Returns the row's top in content pixels, walking from the cached first shown row when the
    /// scroll hasn't moved up, else from row 0. With the cache starting at row 5 at 100 and
    /// 20-pixel rows, row 3 gives 60 and row 7 gives 140.
    /// </summary>
    public int ReturnRowTop(int RowIndex) {  // Get the pixel height for the underlying data rows
      int totalHeight = 0;
      int startIndex = 0;
      if (!(Owner.VScrollPosition < i_lastVPosition)) {
        startIndex = i_lastStartIdx;
        totalHeight = i_lastStartHeight;
      }
      if (RowIndex < startIndex) {
        for (int i = startIndex - 1; i >= RowIndex; i--) {
          RenlabexGridRowStyle rStyle = Owner.Behaviour.ReturnRowStyle(i);
          int rHeight = Owner.Behaviour.CalculateRowHeight(i, Owner.DefaultRowHeight, rStyle);
          totalHeight -= rHeight;
        }
      }
      else {
        for (int i = startIndex; i < RowIndex; i++) {
          RenlabexGridRow drow = new RenlabexGridRow(Owner, i);
          drow.Height = Owner.DefaultRowHeight;
          totalHeight += Owner.Behaviour.CalculateRowHeight(i, drow.Height, Owner.Behaviour.ReturnRowStyle(i));
        }
      }
      return totalHeight;
    }

    public int RowCount {
      get {
        // Counts only rows in the flattened list, so the descendants of collapsed rows are
        // excluded.
        return this.treeRows.Count;
      }
    }     
  }
}
