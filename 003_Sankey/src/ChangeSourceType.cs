/*
 * Names the sources a Sankey change can come from, plus the change-event delegate.
 */
using System.Drawing;

namespace Sankey {
    public enum ChangeSourceType {
        Stream,
        Node,
        Component,
        Image,
        DiagramOption
    }
    public delegate void SankeyObjectChange(object sender, SankeyChangeEventArgs eventArgs);
}
