/*
 * Enums for the diagram object type, the part of an object and the change kind, plus delegates for
 * diagram mouse and change events.
 */
using System.Drawing;

namespace Sankey {
    public enum DiagramObjectType { None, Image, Stream, Node }
    public enum DiagramObjectPart { None, Body, Description, Value, ControlPoint }
    public enum DiagramChangeType {Add, Remove, Modify }

    public delegate void DiagramMouseEventHandler(object sender, DiagramMouseEventArgs e);
    public delegate void DiagramChangeEventHandler(object sender, DiagramChangeEventArgs e);
}
