using System;
using System.Collections;
using System.IO;
using Sankey;
using Xunit;

namespace Tests
{
	public class FlashTests
	{
		[Fact]
		public void ExportToFlash_RedrawsStreamFromTheFrameOfItsTimePoint()
		{
			TabbedSankeyDiagram tabbed = new TabbedSankeyDiagram();
			tabbed.Unlock("sfRE$%t3eGER%");
			tabbed.Unlock("csdegyt d3#6bdfg");
			DiagramData data = tabbed.Data;
			SComponent component = new SComponent();
			data.Components.Add(component);
			SNode from = new SNode();
			from.Levels.Add("Global");
			from.Position = new Vector2D(50, 100);
			SNode to = new SNode();
			to.Levels.Add("Global");
			to.Position = new Vector2D(250, 100);
			data.Nodes.Add(from);
			data.Nodes.Add(to);
			SStream stream = new SStream();
			stream.StartNode = from;
			stream.EndNode = to;
			data.Streams.Add(stream);
			DateTime start = new DateTime(2020, 1, 1);
			stream.GetTimePoint(0).Components.Add(component, 10);
			stream.AddTimePoint(start.AddSeconds(0.5)).Components.Add(component, 30);
			data.StartTime = start;
			data.EndTime = start.AddSeconds(3);
			data.PlayRate = 8;	// one diagram second per frame

			string file = Path.GetTempFileName();
			tabbed.ActiveDiagram.ExportToFlash(file);
			string[] lines = File.ReadAllLines(file);
			File.Delete(file);

			// The stream is the first polygon of each frame; its outline follows the ':'.
			ArrayList streamOutlines = new ArrayList();
			bool frameStarted = false;
			foreach(string line in lines)
			{
				if(line.StartsWith("frame")) frameStarted = true;
				else if(frameStarted && line.StartsWith("  polygon"))
				{
					streamOutlines.Add(line.Substring(line.IndexOf(':')));
					frameStarted = false;
				}
			}
			Assert.Equal(3, streamOutlines.Count);
			Assert.NotEqual(streamOutlines[0], streamOutlines[1]);
			Assert.Equal(streamOutlines[1], streamOutlines[2]);
		}
	}
}
