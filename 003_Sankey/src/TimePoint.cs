/*
 * Holds a fixed time together with a collection of component values. The creator's change callback
 * is handed to that collection, so changes to the components are reported back to the owner.
 */
using System;

namespace Sankey
{
	public class TimePoint
	{
		private DateTime timeValue;
		private CollectionChangeNotify changeNotify;
		private ComponentValCollection componentsCollection;

		internal TimePoint(CollectionChangeNotify componentsChangeNotify, DateTime time)
		{
			timeValue = time;
			changeNotify = componentsChangeNotify;
			componentsCollection = new ComponentValCollection(changeNotify);
		}
		public ComponentValCollection Components
		{
			get{return componentsCollection;}
		}
		public DateTime Time
		{
			get{ return timeValue;}
		}
	}
}
