/*
 * Builds the windows shared by every test class and checks the document window's file handling,
 * zoom, undo and how the frame follows the active window. ShowMain shows a new MDIMain.
 * CreateChild calls its CreateChild by name through TestHelpers. OpenTestDiagram writes a fixture
 * diagram to a temporary XML file, loads it into a new child and deletes the file. Options are
 * static fields of MDIMain shared by every window, so the test that changes them sets them back at
 * its end.
 */
using System;
using System.IO;
using Sankey;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The document window inside the main window. The tests start behind the licence check:
	/// they open a ChildWindow in a shown MDIMain through MDIMain.CreateChild.
	/// </summary>
	public class EditorTests
	{
		internal static MDIMain ShowMain()
		{
			MDIMain main = new MDIMain();
			main.Show();
			return main;
		}

		internal static ChildWindow CreateChild(MDIMain main)
		{
			// The method is called by name through TestHelpers, and its result is cast to the
			// window type.
			return (ChildWindow)TestHelpers.Call(main, "CreateChild");
		}

		internal static string TempXml()
		{
			// The GUID in "N" form is 32 hex digits with no dashes, so each call names a different
			// file.
			return Path.Combine(Path.GetTempPath(), "EditorTests-" + Guid.NewGuid().ToString("N") + ".xml");
		}

		/// <summary>
		/// Two nodes, "Source" on the levels Global and A and "Sink" on Global and B, joined by
		/// the stream "Flow" that carries 40 of the component "Water".
		/// </summary>
		internal static string WriteTestDiagram()
		{
			DiagramData data = new DiagramData();
			SComponent water = new SComponent();
			water.Name = "Water";
			data.Components.Add(water);
			SNode source = new SNode();
			source.Name = "Source";
			source.Position = new Vector2D(100, 100);
			source.Levels.Add("Global");
			source.Levels.Add("A");
			SNode sink = new SNode();
			sink.Name = "Sink";
			sink.Position = new Vector2D(300, 100);
			sink.Levels.Add("Global");
			sink.Levels.Add("B");
			data.Nodes.Add(source);
			data.Nodes.Add(sink);
			SStream flow = new SStream();
			flow.Name = "Flow";
			flow.StartNode = source;
			flow.EndNode = sink;
			// Forty units of Water give the stream the Value of 40 that later tests check.
			flow.Components.Add(water, 40);
			data.Streams.Add(flow);
			string fileName = TempXml();
			// The file is left on disk; each caller deletes it when done.
			data.SaveToXml(fileName);
			return fileName;
		}

		/// <summary>
		/// A window holding the test diagram: "Source" at (100,100) joined by "Flow" to "Sink" at
		/// (300,100).
		/// </summary>
		internal static ChildWindow OpenTestDiagram(MDIMain main)
		{
			string fileName = WriteTestDiagram();
			ChildWindow child = CreateChild(main);
			child.LoadFromXml(fileName);
			// Once loaded, the window works on its model in memory, so the file can go at once.
			File.Delete(fileName);
			return child;
		}

		[Fact]
		public void LoadFromXmlShowsNodesStreamsAndATabPerLevel()
		{
			string fileName = WriteTestDiagram();
			using (MDIMain main = ShowMain())
			{
				ChildWindow child = CreateChild(main);
				child.LoadFromXml(fileName);

				// The window title is the bare file name, without its folder.
				Assert.Equal(Path.GetFileName(fileName), child.Text);
				Assert.Equal("Sink", child.data.Nodes[1].Name);
				Assert.Equal(40f, child.data.Streams[0].Value);
				// There is one tab per level: Global first, then A and B at indexes 1 and 2.
				Assert.Equal(3, child.diagram.TabsCount);
				Assert.Equal("A", child.diagram.GetDiagram(1).Level);
				Assert.Equal("B", child.diagram.GetDiagram(2).Level);
			}
			File.Delete(fileName);
		}

		[Fact]
		public void SavedDiagramLoadsTheSameInANewWindow()
		{
			string original = WriteTestDiagram(), saved = TempXml(), resaved = TempXml();
			using (MDIMain main = ShowMain())
			{
				ChildWindow child = CreateChild(main);
				child.LoadFromXml(original);
				// Saving retitles the window with the new file name.
				child.SaveToXml(saved);
				Assert.Equal(Path.GetFileName(saved), child.Text);

				ChildWindow other = CreateChild(main);
				other.LoadFromXml(saved);
				other.SaveToXml(resaved);
				// A second load and save gives the same text, so the saved form is stable after
				// one round trip.
				Assert.Equal(File.ReadAllText(saved), File.ReadAllText(resaved));
				Assert.Equal(child.data.Nodes.Count, other.data.Nodes.Count);
			}
			File.Delete(original);
			File.Delete(saved);
			File.Delete(resaved);
		}

		[Fact]
		public void ZoomInEnlargesTheShownDiagram()
		{
			using (MDIMain main = ShowMain())
			{
				ChildWindow child = CreateChild(main);
				float zoom = child.diagram.ActiveDiagram.Zoom;
				child.ZoomIn();
				Assert.True(child.diagram.ActiveDiagram.Zoom > zoom);
			}
		}

		[Fact]
		public void UndoAndRedoRestoreAndReapplyARecordedChange()
		{
			using (MDIMain main = ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SNode node = child.data.Nodes[0];
				// The action is created before the rename, so the state it keeps holds the name
				// "Source" that undo puts back.
				UndoState state = new UndoState("Modify node");
				state.AddAction(new NodeSetAction(node));
				node.Name = "Renamed";
				child.undoBuffer.AddUndo(state);
				Assert.True(main.butUndo.Enabled);
				Assert.Equal("Undo Modify node", main.butUndo.ToolTipText);

				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal("Source", node.Name);
				// With its only state undone, the undo button turns off and redo turns on.
				Assert.False(main.butUndo.Enabled);
				Assert.True(main.butRedo.Enabled);

				child.menuRedo_Click(main, EventArgs.Empty);
				Assert.Equal("Renamed", node.Name);
				Assert.True(main.butUndo.Enabled);
			}
		}

		[Fact]
		public void UndoIsDisabledOnceTheLastWindowCloses()
		{
			using (MDIMain main = ShowMain())
			{
				ChildWindow child = CreateChild(main);
				// Even an empty UndoState enables undo; closing the only window must turn the
				// button off again.
				child.undoBuffer.AddUndo(new UndoState("Modify node"));
				child.Close();
				Assert.False(main.butUndo.Enabled);
			}
		}

		[Fact]
		public void TheFrameFollowsTheActiveWindowWhenSwitchingAndClosing()
		{
			using (MDIMain main = ShowMain())
			{
				ChildWindow first = CreateChild(main);
				first.Text = "First";
				ChildWindow second = CreateChild(main);
				second.Text = "Second";
				// The menu bar and track bar are private fields of MDIMain, read by name.
				Crownwood.Magic.Menus.MenuControl menuBar = (Crownwood.Magic.Menus.MenuControl)TestHelpers.Field(main, "menuBar");
				object trackBar = TestHelpers.Field(main, "timeTrackBar");

				first.Activate();
				Assert.Equal("SankeyEditor - First", main.Text);
				// Slot 1 of the menu bar holds the active window's own Edit menu, swapped in when
				// that window is activated.
				Assert.Same(TestHelpers.Field(first, "menuEdit"), menuBar.MenuCommands[1]);
				Assert.Same(first, TestHelpers.Field(trackBar, "controlledWindow"));

				// Closing the active window passes activation to the one left, and the title, Edit
				// menu and track bar all follow it.
				first.Close();
				Assert.Equal("SankeyEditor - Second", main.Text);
				Assert.Same(TestHelpers.Field(second, "menuEdit"), menuBar.MenuCommands[1]);
				Assert.Same(second, TestHelpers.Field(trackBar, "controlledWindow"));

				// Closing the last window while it plays stops the play timer too.
				TestHelpers.Click(trackBar, "butPlay_Click");
				second.Close();
				Assert.Equal("SankeyEditor", main.Text);
				Assert.Null(TestHelpers.Field(trackBar, "controlledWindow"));
				Assert.False(((System.Windows.Forms.Control)trackBar).Enabled);
				Assert.False(((System.Windows.Forms.Timer)TestHelpers.Field(trackBar, "timer1")).Enabled);
			}
		}

		[Fact]
		public void TrackBarStepMovesTheWindowToTheNextTime()
		{
			using (MDIMain main = ShowMain())
			{
				ChildWindow child = CreateChild(main);
				// The range is one hour and starts at its beginning; UpdateTrackBar loads these
				// values, and with PlayRate 60 one step moves the time from 00:00 to 00:01.
				child.data.StartTime = new DateTime(2000, 1, 1);
				child.data.EndTime = new DateTime(2000, 1, 1, 1, 0, 0);
				child.data.CurrentTime = child.data.StartTime;
				child.data.PlayRate = 60;
				main.UpdateTrackBar();

				TestHelpers.Click(TestHelpers.Field(main, "timeTrackBar"), "butStepForward_Click");
				Assert.Equal(new DateTime(2000, 1, 1, 0, 1, 0), child.CurrentTime);
			}
		}

		[Fact]
		public void OptionsAndTheEncryptedPasswordWrittenOnExitAreReadAtTheNextStart()
		{
			// The stored password is removed first, so the later check reads only what exit
			// writes; false means no error if it is absent.
			Microsoft.Win32.RegistryKey settings = System.Windows.Forms.Application.UserAppDataRegistry;
			settings.DeleteValue("DatabasePassword", false);
			using (MDIMain main = ShowMain())
			{
				MDIMain.showExcessiveStreamWidthMark = false;
				MDIMain.flashControlCenter = "center.swf";
				MDIMain.dbPassword = "kept secret";
				// The exit handler writes the options and the password to the user registry.
				TestHelpers.Click(main, "menuExit_Click");
			}
			// The stored bytes must differ from the password's plain UTF-16 bytes.
			Assert.NotEqual(System.Text.Encoding.Unicode.GetBytes("kept secret"), (byte[])settings.GetValue("DatabasePassword"));
			// The static fields are cleared so that the next ShowMain must read them back from the
			// registry.
			MDIMain.showExcessiveStreamWidthMark = true;
			MDIMain.flashControlCenter = "";
			MDIMain.dbPassword = "";

			MDIMain next = ShowMain();
			Assert.False(MDIMain.showExcessiveStreamWidthMark);
			Assert.Equal("center.swf", MDIMain.flashControlCenter);
			Assert.Equal("kept secret", MDIMain.dbPassword);
			// The defaults are written back for later runs.
			MDIMain.showExcessiveStreamWidthMark = true;
			MDIMain.flashControlCenter = "";
			MDIMain.dbPassword = "";
			next.Close();
		}
	}
}
