/*
 * Contract for a collapsible, draggable block placed by Column and Position on a report surface,
 * raising events when dragging starts, moves or ends and when collapse state or height changes.
 */
using System;
using System.Drawing;

namespace Renlabex.Omega.Controls {
    public interface IBlockControl {
        void Collapse();
        void Expand();
        void DrawOutline();
        int Column { get; set; }
        int Position { get; set; }
        bool Dragging { get; }
        Point DragPoint { get; }
        Renlabex.Reports.Controls.Surface Surface { get; }
        event EventHandler DragStarted;
        event EventHandler DragFinished;
        event EventHandler DragMoved;
        event EventHandler CollapseChanged;
        event EventHandler HeightChanged;
    }
}
