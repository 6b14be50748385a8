using System;
using Sankey;

namespace SankeyEditor
{
	/// <summary>
	/// A copy of one time point of a stream, kept by StreamSetAction.
	/// </summary>
	public class TimePointValues
	{
		public DateTime time;
		public ComponentValue[] components;
	}
}
