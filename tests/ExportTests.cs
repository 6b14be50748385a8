using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using Sankey;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Export SVG... and Export Flash... of a ChildWindow, through the methods its menu handlers
	/// call with the chosen file.
	/// </summary>
	public class ExportTests
	{
		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ExportTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void ExportSvgWritesTheShownTabWithItsPictureBesideIt()
		{
			string dir = TempDir();
			string svg = Path.Combine(dir, "diagram.svg"), picture = Path.Combine(dir, "source.png"), photo = Path.Combine(dir, "source.jpg");
			new Bitmap(4, 3).Save(picture, ImageFormat.Png);
			new Bitmap(4, 3).Save(photo, ImageFormat.Jpeg);
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				SImage image = new SImage();
				image.LoadFromFile(picture);
				image.Name = "pic.png";
				image.Level = child.diagram.ActiveDiagram.Level;
				child.data.Images.Add(image);
				image = new SImage();
				image.LoadFromFile(photo);
				image.Name = "photo.jpg";
				image.Level = child.diagram.ActiveDiagram.Level;
				child.data.Images.Add(image);
				child.ExportSvg(svg);
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(svg);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("svg", "http://www.w3.org/2000/svg");
			ns.AddNamespace("xlink", "http://www.w3.org/1999/xlink");
			Assert.NotNull(doc.SelectSingleNode("//svg:g[@id='s0']", ns));
			Assert.NotNull(doc.SelectSingleNode("//*[@id='h_s0']", ns));
			Assert.NotNull(doc.SelectSingleNode("//svg:g[@id='n1']", ns));
			Assert.Equal("Flow", doc.SelectSingleNode("//svg:tspan[.='Flow']", ns).InnerText);
			Assert.Equal("Sink", doc.SelectSingleNode("//svg:tspan[.='Sink']", ns).InnerText);
			Assert.Equal("pic.png", doc.SelectSingleNode("//svg:image/@xlink:href", ns).Value);
			Assert.True(File.Exists(Path.Combine(dir, "pic.png")));
			// The JPEG picture is written as its own bytes, under a .jpg name.
			Assert.Equal("photo.jpg", doc.SelectSingleNode("//svg:image[2]/@xlink:href", ns).Value);
			Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Path.Combine(dir, "photo.jpg")));
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// "Flow" carries 10 from half a second after the start on: the movie shows the change from
		/// its second frame on.
		/// </summary>
		[Fact]
		public void ExportFlashWritesAFramePerStepOfTheTimeRange()
		{
			string movie = Path.Combine(TempDir(), "diagram.swf");
			RectangleF rect;
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				child.data.StartTime = new DateTime(2000, 1, 1);
				child.data.EndTime = new DateTime(2000, 1, 1, 0, 0, 10);
				child.data.PlayRate = 8;	// one diagram second per frame at 8 frames per second
				child.data.Streams[0].AddTimePoint(child.data.StartTime.AddSeconds(0.5)).Components.Add(child.data.Components[0], 10);
				child.diagram.ActiveDiagram.Refresh();	// drawn as the window shows it, which sets ContentsRect
				child.ExportFlash(movie);
				rect = child.diagram.ActiveDiagram.ContentsRect;
			}
			string[] lines = File.ReadAllLines(movie);
			Directory.Delete(Path.GetDirectoryName(movie), true);
			// Shapes keep their diagram coordinates: the movie reaches the far corner of the contents.
			Assert.Equal("movie " + (int)rect.Right + " x " + (int)rect.Bottom + ", 8 frames per second, 10 frames", lines[0]);
			Assert.Contains(lines, delegate(string line) { return line.EndsWith("\"Sink\""); });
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
			Assert.Equal(10, streamOutlines.Count);
			Assert.NotEqual(streamOutlines[0], streamOutlines[1]);
			Assert.Equal(streamOutlines[1], streamOutlines[2]);
		}

		[Fact]
		public void ExportFlashWithControlCenterNamesTheMovieOnce()
		{
			string dir = TempDir();
			string movie = Path.Combine(dir, "diagram.swf"), center = Path.Combine(dir, "center.xml");
			File.WriteAllText(center, "<ControlCenter/>");
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				MDIMain.flashExportControlCenter = true;
				MDIMain.flashControlCenter = center;
				try
				{
					child.ExportFlash(movie);
					child.ExportFlash(movie);
				}
				finally
				{
					MDIMain.flashExportControlCenter = false;
					MDIMain.flashControlCenter = "";
				}
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(center);
			Assert.Equal(1, doc.DocumentElement.ChildNodes.Count);
			Assert.Equal(movie, ((XmlElement)doc.DocumentElement.FirstChild).GetAttribute("File"));
			Directory.Delete(dir, true);
		}
	}
}
