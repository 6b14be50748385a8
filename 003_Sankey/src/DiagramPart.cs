/*
 * Identifies one hit target in a diagram: the object, its object type, which part of it, and a
 * control-point index. All four are set once in the constructor and are only readable afterwards.
 */
namespace Sankey
{
	public class DiagramPart
	{
		private object obj;
		private DiagramObjectType objectType;
		private DiagramObjectPart objectPart;
		private int controlPoint;

		public DiagramPart(object o, DiagramObjectType objType, DiagramObjectPart objPart, int objControlPoint)
		{
			obj = o;
			objectType = objType;
			objectPart = objPart;
			controlPoint = objControlPoint;
		}
		public DiagramObjectType ObjectType
		{
			get{return objectType;}
		}
		public object DiagramObject
		{
			get{return obj;}
		}
		public int ControlPoint
		{
			get{return controlPoint;}
		}
		public DiagramObjectPart ObjectPart
		{
			get{return objectPart;}
		}
	}
}
