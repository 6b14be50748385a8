/*
 * Checks background pictures through the ChildWindow methods that the images panel and file
 * loading use. WritePng makes a solid green 30x20 PNG in its own temporary folder. DrawnPixel
 * renders the diagram into a 50x50 bitmap, shifted so the picture's corner lands at the origin,
 * and samples one pixel to tell whether the picture is drawn. The tests cover adding, undo,
 * reordering, deletion from the panel and a save and load round trip, and each removes the
 * temporary folder at its end.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Sankey;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Background pictures in a ChildWindow inside an MDIMain, and the main window's images panel.
	/// </summary>
	public class ImageTests
	{
		/// <summary>
		/// An opaque colour that differs from the white background; pixels are compared through
		/// ToArgb.
		/// </summary>
		static readonly Color Green = Color.FromArgb(20, 200, 40);

		/// <summary>
		/// A 30x20 green PNG in a temp folder.
		/// </summary>
		static string WritePng()
		{
			// Each call gets a fresh folder because the PNG always has the same name, and cleanup
			// deletes the whole folder.
			string dir = Path.Combine(Path.GetTempPath(), "ImageTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string fileName = Path.Combine(dir, "green.png");
			using (Bitmap bmp = new Bitmap(30, 20))
			{
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(Green);
				bmp.Save(fileName, ImageFormat.Png);
			}
			return fileName;
		}

		/// <summary>
		/// The colour the diagram draws 10 units inside the picture's top left corner.
		/// </summary>
		static Color DrawnPixel(SankeyDiagram d, SImageBase img)
		{
			using (Bitmap bmp = new Bitmap(50, 50))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					// Shifting by minus the picture's position puts its top left corner at bitmap
					// (0,0), so the sample at (10,10) falls inside the 30x20 picture.
					g.TranslateTransform(-img.Position.X, -img.Position.Y);
					d.Draw(g);
				}
				return bmp.GetPixel(10, 10);
			}
		}

		[Fact]
		public void AddedPictureIsDrawnListedAndUndone()
		{
			string file = WritePng();
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				SankeyDiagram d = child.diagram.ActiveDiagram;
				// The picture is named after its file and placed on the active level, at the
				// diagram point under the client area's top left corner.
				child.AddBkImage(file);

				SImageBase img = child.data.Images[0];
				Assert.Equal("green.png", img.Name);
				Assert.Equal(d.Level, img.Level);
				Assert.Equal(d.ClientPointToDiagram(new PointF(0, 0)), (PointF)img.Position);
				Assert.Equal(new Vector2D(30, 20), img.Size);
				Assert.Equal(Green.ToArgb(), DrawnPixel(d, img).ToArgb());
				Image[] images;
				string[] names;
				Assert.Equal(1, child.GetImages(out images, out names));
				Assert.Equal("green.png", names[0]);

				child.menuUndo_Click(null, EventArgs.Empty);
				Assert.Equal(0, child.data.Images.Count);
				// After undo the same spot draws white, so the picture is no longer drawn.
				Assert.Equal(Color.White.ToArgb(), DrawnPixel(d, img).ToArgb());
			}
			Directory.Delete(Path.GetDirectoryName(file), true);
		}

		[Fact]
		public void UpAndDownMoveOnePlaceAndStopAtTheEnds()
		{
			string file = WritePng();
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				child.AddBkImage(file);
				child.AddBkImage(file);
				SImageBase first = child.data.Images[0], second = child.data.Images[1];

				// Each call returns the picture's new index: moving index 1 up gives 0, index 0
				// cannot go up and stays 0, and the last picture cannot go down and stays 1.
				Assert.Equal(0, child.ImageUp(1));
				Assert.Same(second, child.data.Images[0]);
				Assert.Equal(0, child.ImageUp(0));
				Assert.Equal(1, child.ImageDown(0));
				Assert.Same(first, child.data.Images[0]);
				Assert.Equal(1, child.ImageDown(1));
				Assert.Same(second, child.data.Images[1]);
			}
			Directory.Delete(Path.GetDirectoryName(file), true);
		}

		/// <summary>
		/// The user's way: the picture chosen in the shown images panel, then the Delete key.
		/// </summary>
		[Fact]
		public void DeleteKeyInThePanelDeletesThePictureAndUndoBringsItBack()
		{
			string file = WritePng();
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				((Panel)TestHelpers.Field(main, "imagesPanel")).Visible = true;
				ListView list = (ListView)TestHelpers.Field(main, "imagesLView");
				child.AddBkImage(file);
				SImageBase img = child.data.Images[0];
				Assert.Equal(1, list.Items.Count);

				// Choosing the list item also selects the picture in the diagram, which the Delete
				// key then removes.
				list.Items[0].Selected = true;
				Assert.True(child.diagram.ActiveDiagram.IsObjectSelected(img));
				// OnKeyDown is called by name so the list view gets Delete as if it were pressed.
				TestHelpers.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));
				Assert.Equal(0, child.data.Images.Count);
				Assert.Equal(0, list.Items.Count);

				child.menuUndo_Click(null, EventArgs.Empty);
				Assert.Same(img, child.data.Images[0]);
			}
			Directory.Delete(Path.GetDirectoryName(file), true);
		}

		[Fact]
		public void SavedPictureLoadsBackTheSame()
		{
			string file = WritePng();
			string xml = EditorTests.TempXml();
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				child.AddBkImage(file);
				child.SaveToXml(xml);

				ChildWindow other = EditorTests.CreateChild(main);
				other.LoadFromXml(xml);
				SImageBase img = other.data.Images[0];
				// Position and pixel size survive the round trip, and the reloaded picture still
				// draws green.
				Assert.Equal(child.data.Images[0].Position, img.Position);
				Assert.Equal(new Size(30, 20), img.Image.Size);
				Assert.Equal(Green.ToArgb(), DrawnPixel(other.diagram.ActiveDiagram, img).ToArgb());
			}
			File.Delete(xml);
			Directory.Delete(Path.GetDirectoryName(file), true);
		}
	}
}
