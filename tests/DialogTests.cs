/*
 * Drives the editor's dialogs end to end: each test opens the test diagram in a shown MDIMain,
 * calls a document window's menu handler and lets DialogDriver callbacks fill the modal dialogs as
 * they appear. A callback registers the driver for the next dialog before clicking the button that
 * opens it, so chains of modal dialogs run inside one another. Drivers created inside callbacks
 * are kept in outer variables that start as null, so Done can be called on them once the outer
 * handler returns. Asserts then check the diagram's values, and the undo buffer shows how many
 * states each edit left.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Sankey;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The document window's dialogs, opened as its menu commands open them, on the test diagram
	/// of EditorTests: "Flow" carries 40 of "Water" (kg) and, from the second time point on, 10.
	/// </summary>
	public class DialogTests
	{
		/// <summary>
		/// The time of the second point OpenTestDiagram adds; thirdTime comes after it and is added
		/// only in the stream editor test.
		/// </summary>
		private static readonly DateTime secondTime = new DateTime(2000, 1, 1, 0, 30, 0);
		private static readonly DateTime thirdTime = new DateTime(2000, 1, 1, 0, 45, 0);

		private static ChildWindow OpenTestDiagram(MDIMain main)
		{
			ChildWindow child = EditorTests.OpenTestDiagram(main);
			child.data.Components[0].Dimension = "kg";
			// Water at secondTime is 10, so values read there differ from the first point's 40.
			child.data.Streams[0].AddTimePoint(secondTime).Components.Add(child.data.Components[0], 10);
			return child;
		}

		/// <summary>
		/// Reads an amount at a time point by index, whatever the current time: 0 is the first
		/// point, 1 the one at secondTime.
		/// </summary>
		private static float ValueAt(SStream stream, int timePoint, SComponent component)
		{
			return stream.GetTimePoint(timePoint).Components[component];
		}

		/// <summary>
		/// OK with a font size that is not a number is reported and keeps the dialog open; the size
		/// is then put back.
		/// </summary>
		private static void OkWithAFontSizeThatIsNoNumber(Form form, string combo, string okButton)
		{
			ComboBox font = (ComboBox)TestHelpers.Field(form, combo);
			string size = font.Text;
			font.Text = "x";
			// Registered before the click, because the OK handler shows its box modally and the
			// click returns only once the box is answered.
			DialogDriver message = DialogDriver.OnShown("MessageBoxForm", delegate(Form box) { box.DialogResult = DialogResult.OK; });
			DialogDriver.ClickButton(form, okButton);
			message.Done();
			// None means the handler refused to close the dialog.
			Assert.Equal(DialogResult.None, form.DialogResult);
			// Put back so the caller's own OK click afterwards is accepted.
			font.Text = size;
		}

		[Fact]
		public void ComponentsAreAddedModifiedAndDeletedWithUndo()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SComponent water = child.data.Components[0];
				SStream flow = child.data.Streams[0];
				DialogDriver add = null, modify = null, delete = null;
				DialogDriver list = DialogDriver.OnShown("ShowComponents", delegate(Form dialog)
				{
					// A factor that is not a number is reported, and neither adds nor changes one.
					((ListBox)TestHelpers.Field(dialog, "namesList")).SelectedIndex = 0;
					// Both names are cast to AddComponent, so the modify dialog has to be an
					// AddComponent too; each gets the same factor that is not a number.
					foreach (string name in new string[] { "AddComponent", "ModifyComponent" })
					{
						DialogDriver bad = DialogDriver.OnShown(name, delegate(Form form)
						{
							((AddComponent)form).descriptionTx.Text = "Oil";
							((AddComponent)form).factorTx.Text = "x";
							DialogDriver.ClickButton(form, "okBtn");
						});
						DialogDriver message = DialogDriver.OnShown("MessageBoxForm", delegate(Form form) { form.DialogResult = DialogResult.OK; });
						TestHelpers.Click(dialog, name == "AddComponent" ? "addBtn_Click" : "modifyBtn_Click");
						// Done comes after the click, since each modal dialog is shown and closed
						// within it.
						bad.Done(); message.Done();
					}
					// The name and the count are unchanged, so neither refused OK touched the
					// data.
					Assert.Equal("Water", water.Name);
					Assert.Equal(1, child.data.Components.Count);
					add = DialogDriver.OnShown("AddComponent", delegate(Form form)
					{
						((AddComponent)form).descriptionTx.Text = "Oil";
						((AddComponent)form).dimensionTx.Text = "t";
						DialogDriver.ClickButton(form, "okBtn");
					});
					TestHelpers.Click(dialog, "addBtn_Click");
					((ListBox)TestHelpers.Field(dialog, "namesList")).SelectedIndex = 0;
					modify = DialogDriver.OnShown("ModifyComponent", delegate(Form form)
					{
						((ModifyComponent)form).factorTx.Text = "3";
						DialogDriver.ClickButton(form, "okBtn");
					});
					TestHelpers.Click(dialog, "modifyBtn_Click");
					// Yes to the confirmation deletes the selected Water, and with it Water's
					// amounts at every time point of Flow.
					delete = DialogDriver.OnShown("MessageBoxForm", delegate(Form form) { form.DialogResult = DialogResult.Yes; });
					TestHelpers.Click(dialog, "deleteBtn_Click");
					DialogDriver.ClickButton(dialog, "closeBtn");
				});
				child.menuComponents_Click(main, EventArgs.Empty);
				// All four drivers were set inside the list callback; a null here means that
				// callback never ran.
				list.Done(); add.Done(); modify.Done(); delete.Done();

				Assert.Equal("Oil", child.data.Components[0].Name);
				Assert.Equal(1, child.data.Components.Count);
				// Water is gone, so its amount at secondTime reads 0.
				Assert.Equal(0f, ValueAt(flow, 1, water));

				// Each undo takes back one dialog action, newest first: the delete, then the
				// modify, then the add.
				child.menuUndo_Click(main, EventArgs.Empty);
				// Water returns after Oil, as the second component, with both of its amounts.
				Assert.Same(water, child.data.Components[1]);
				Assert.Equal(40f, ValueAt(flow, 0, water));
				Assert.Equal(10f, ValueAt(flow, 1, water));
				// 120 = 40 kg × the factor 3 still in force.
				Assert.Equal(120f, flow.Value);
				child.menuUndo_Click(main, EventArgs.Empty);
				// The factor is back to 1.
				Assert.Equal(40f, flow.Value);
				child.menuUndo_Click(main, EventArgs.Empty);
				// Oil's addition is undone, leaving Water alone.
				Assert.Equal(1, child.data.Components.Count);
			}
		}

		[Fact]
		public void NodeEditChangesTransferToAllNodesAndUndoAsOne()
		{
			// Saved and forced on, so the node editor's OK asks through ModifyNodes which nodes
			// the changes go to.
			bool ask = MDIMain.modifyAskTransfer;
			MDIMain.modifyAskTransfer = true;
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SNode source = child.data.Nodes[0], sink = child.data.Nodes[1];
				// A form that differs from the edited node's, so the transfer can be seen
				// replacing it.
				sink.NodeForm = SNodeForm.FilledArrow;
				DialogDriver edit = null, level = null, transfer = null;
				DialogDriver list = DialogDriver.OnShown("ShowNodes", delegate(Form dialog)
				{
					((ListBox)TestHelpers.Field(dialog, "namesList")).SelectedIndex = 0;
					edit = DialogDriver.OnShown("NodeEdit", delegate(Form form)
					{
						((NumericUpDown)TestHelpers.Field(form, "borderWidthVal")).Value = 5;
						((ComboBox)TestHelpers.Field(form, "descAlignCmb")).SelectedIndex = (int)TextAlignment.Right;
						// "B" is new to the node; "A" is removed and added back.
						ListBox levels = (ListBox)TestHelpers.Field(form, "levelsLb");
						// B is new to the node; A, at list index 1, is removed and then added
						// again, so both the remove and the add paths of the level list run.
						foreach (string name in new string[] { "B", "A" })
						{
							if (name == "A")
							{
								levels.SelectedIndex = 1;
								TestHelpers.Click(form, "removeBtn_Click");
							}
							level = DialogDriver.OnShown("AddLevel", delegate(Form add)
							{
								((AddLevel)add).LevelTx.Text = name;
								DialogDriver.ClickButton(add, "okBtn");
							});
							TestHelpers.Click(form, "addBtn_Click");
							level.Done();
						}
						transfer = DialogDriver.OnShown("ModifyNodes", delegate(Form modify)
						{
							((ModifyNodes)modify).rbAll.Checked = true;
							DialogDriver.ClickButton(modify, "okBtn");
						});
						OkWithAFontSizeThatIsNoNumber(form, "descFontCmb", "okBtn");
						// The refused OK has not yet changed the other node.
						Assert.Equal(1f, sink.BorderWidth);
						DialogDriver.ClickButton(form, "okBtn");
					});
					TestHelpers.Click(dialog, "modifyBtn_Click");
					DialogDriver.ClickButton(dialog, "closeBtn");
				});
				child.menuNodes_Click(main, EventArgs.Empty);
				// The level drivers are left out: each one was already finished inside the loop.
				list.Done(); edit.Done(); transfer.Done();

				Assert.Equal(5f, source.BorderWidth);
				// The border width of 5 reached the sink through the transfer.
				Assert.Equal(5f, sink.BorderWidth);
				Assert.Equal(TextAlignment.Right, sink.DescriptionAlign);
				// The sink also takes the edited node's form, while its name stays its own.
				Assert.Equal(SNodeForm.RectangleSquare, sink.NodeForm);
				// The source ends with three levels: its first one, then A and B.
				Assert.Equal(3, source.Levels.Count);
				Assert.Equal("A", source.Levels[1]);
				Assert.Equal("B", source.Levels[2]);
				Assert.Equal("Sink", sink.Name);

				// One undo reverts the edit and everything transferred with it.
				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(1f, sink.BorderWidth);
				Assert.Equal(TextAlignment.Center, sink.DescriptionAlign);
				Assert.Equal(SNodeForm.FilledArrow, sink.NodeForm);
				// Two levels again, the count before the edit.
				Assert.Equal(2, source.Levels.Count);
			}
			// Puts back the setting saved at the start.
			MDIMain.modifyAskTransfer = ask;
		}

		/// <summary>
		/// A third time point is added in the dialog and given its own value.
		/// </summary>
		[Fact]
		public void StreamEditSetsAValueAtANewTimePoint()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SStream flow = child.data.Streams[0];
				DialogDriver edit = null, transfer = null;
				DialogDriver list = DialogDriver.OnShown("ShowStreams", delegate(Form dialog)
				{
					((ListBox)TestHelpers.Field(dialog, "namesList")).SelectedIndex = 0;
					edit = DialogDriver.OnShown("StreamEdit", delegate(Form form)
					{
						((StreamEdit)form).timePointDt.Value = thirdTime;
						// The new point is added at the picker's value, thirdTime, and becomes the
						// values table's third row.
						TestHelpers.Click(form, "butAddTimePoint_Click");
						DataTable values = (DataTable)TestHelpers.Field(form, "valuesTable");
						// Row 2 belongs to thirdTime; rows 0 and 1 are the two points already
						// there.
						values.Rows[2]["Water"] = 25f;
						// ModifyStreams is answered with its default choice.
						transfer = DialogDriver.OnShown("ModifyStreams", delegate(Form modify) { DialogDriver.ClickButton(modify, "okBtn"); });
						// button4 is this dialog's OK button.
						OkWithAFontSizeThatIsNoNumber(form, "valFontCmb", "button4");
						DialogDriver.ClickButton(form, "button4");
					});
					TestHelpers.Click(dialog, "modifyBtn_Click");
					DialogDriver.ClickButton(dialog, "closeBtn");
				});
				child.menuStreams_Click(main, EventArgs.Empty);
				list.Done(); edit.Done();

				// The amount at secondTime is untouched by the new point.
				Assert.Equal(10f, ValueAt(flow, 1, child.data.Components[0]));
				child.CurrentTime = thirdTime;
				// At thirdTime the new point's 25 applies.
				Assert.Equal(25f, flow.Value);
				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(2, flow.TimePointsCount);
				// With thirdTime's point undone, the current time falls back to the earlier
				// secondTime point and its 10.
				Assert.Equal(10f, flow.Value);
			}
		}

		[Fact]
		public void ValuesGridEditsTheStreamAndCancelRestoresIt()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SStream flow = child.data.Streams[0];
				float shown = 0;
				DialogDriver sheet = DialogDriver.OnShown("DataSheet", delegate(Form form)
				{
					DataTable streams = (DataTable)TestHelpers.Field(form, "streamsTable");
					// The grid writes into the stream at once: Flow is worth 55 while the sheet is
					// still open.
					streams.Rows[0]["Water"] = 55f;
					shown = flow.Value;
					DialogDriver.ClickButton(form, "cancelBtn");
				});
				child.menuModifyVals_Click(main, EventArgs.Empty);
				sheet.Done();

				Assert.Equal(55f, shown);
				// Cancel restores the 40 and leaves no undo state.
				Assert.Equal(40f, flow.Value);
				Assert.Equal(0, child.undoBuffer.GetUndoBufferSize());
			}
		}

		[Fact]
		public void ValuesGridMovesTheTimeAndOkRecordsOneUndoState()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				float shown = 0;
				DialogDriver sheet = DialogDriver.OnShown("DataSheet", delegate(Form form)
				{
					((DataSheet)form).timePointDt.Value = secondTime;
					// The Leave handler is called directly, since setting Value does not fire
					// Leave, and it is that handler which moves the sheet to the picked time.
					TestHelpers.Click(form, "timePointDt_Leave");
					DataTable streams = (DataTable)TestHelpers.Field(form, "streamsTable");
					// The sheet now shows secondTime's 10.
					shown = (float)streams.Rows[0]["Value"];
					streams.Rows[0]["Water"] = 12f;
					DialogDriver.ClickButton(form, "okBtn");
				});
				child.menuModifyVals_Click(main, EventArgs.Empty);
				sheet.Done();

				Assert.Equal(10f, shown);
				Assert.Equal(secondTime, child.CurrentTime);
				Assert.Equal(12f, child.data.Streams[0].Value);
				// OK records one undo state for the time move and the edit together, and one undo
				// brings back 10.
				Assert.Equal(1, child.undoBuffer.GetUndoBufferSize());
				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(10f, child.data.Streams[0].Value);
			}
		}

		/// <summary>
		/// Exports, changes the values in the grid, moves the time and imports the file back with
		/// its saved time, in a culture whose list separator is ';'.
		/// </summary>
		[Fact]
		public void CsvExportImportsBackIntoAChangedDiagram()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE uses ';' as its list separator and ',' as its decimal mark, so the CSV is
			// written and read with them.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			string fileName = Path.GetTempFileName();
			try
			{
				using (MDIMain main = EditorTests.ShowMain())
				{
					ChildWindow child = OpenTestDiagram(main);
					DateTime time = child.CurrentTime;
					DialogDriver sheet = DialogDriver.OnShown("DataSheet", delegate(Form form)
					{
						// Exported before any change, so the file holds Water 40 with factor 1 at
						// the original time.
						TestHelpers.Call(form, "ExportCSV", fileName);
						DataTable streams = (DataTable)TestHelpers.Field(form, "streamsTable");
						streams.Rows[0]["Water"] = 7.5f;
						((DataTable)TestHelpers.Field(form, "componentsTable")).Rows[0]["Factor"] = 2f;
						// The time is moved on the data directly; SavedTime makes the import
						// return to the time stored in the file.
						child.data.CurrentTime = secondTime;
						TestHelpers.Call(form, "ImportCSV", fileName, ImportTimeType.SavedTime);
						DialogDriver.ClickButton(form, "okBtn");
					});
					child.menuModifyVals_Click(main, EventArgs.Empty);
					sheet.Done();

					Assert.Equal(time, child.CurrentTime);
					Assert.Equal(1f, child.data.Components[0].Factor);
					// The factor and the value both come back from the file: 40 kg × 1.
					Assert.Equal(40f, child.data.Streams[0].Value);
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
				File.Delete(fileName);
			}
		}

		/// <summary>
		/// The file is imported into a new time point, after a component was added that the file
		/// does not have.
		/// </summary>
		[Fact]
		public void SpreadsheetExportImportsBackIntoANewTimePoint()
		{
			string fileName = Path.GetTempFileName();
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SStream flow = child.data.Streams[0];
				DialogDriver export = DialogDriver.OnShown("DataSheet", delegate(Form form)
				{
					// The first sheet only exports, then closes with OK and no change.
					TestHelpers.Call(form, "ExportExcel", fileName);
					DialogDriver.ClickButton(form, "okBtn");
				});
				child.menuModifyVals_Click(main, EventArgs.Empty);
				export.Done();
				// Oil is not in the file, and the import still has to succeed with it present.
				SComponent oil = new SComponent();
				oil.Name = "Oil";
				child.data.Components.Add(oil);
				// Water at the current time becomes 3, so the file's 40 can be told apart after
				// the import.
				flow.Components[child.data.Components[0]] = 3;

				DialogDriver import = DialogDriver.OnShown("DataSheet", delegate(Form form)
				{
					TestHelpers.Call(form, "ImportExcel", fileName, ImportTimeType.NewTimePoint);
					DialogDriver.ClickButton(form, "okBtn");
				});
				child.menuModifyVals_Click(main, EventArgs.Empty);
				import.Done();

				// A third point has been added, and Flow reads the file's 40, so the new point is
				// the current one.
				Assert.Equal(3, flow.TimePointsCount);
				Assert.Equal(40f, flow.Value);
				// The export writes spreadsheet formulas such as this one into the file text.
				Assert.Contains("=max(B13,C13)", File.ReadAllText(fileName));
			}
			File.Delete(fileName);
		}

		/// <summary>
		/// Under Mono a preview needs a printer queue: .ci/run sets one up in CUPS.
		/// </summary>
		[Fact]
		public void PrintPreviewRendersEveryPageOfTheThreeTables()
		{
			// Fails with a message instead of hanging when no printer queue exists.
			Assert.True(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0, "no printer queue for the preview");
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				// Enough nodes that their table takes a second page.
				for (int i = 0; i < 80; i++)
					child.data.Nodes.Add(new SNode());
				// The sheet opens on an offset below the spin box's range.
				child.data.ShowTimeOffset = true;
				child.data.StartTime = child.CurrentTime.AddSeconds(30);
				int pages = 0;
				DialogDriver preview = null;
				DialogDriver sheet = DialogDriver.OnShown("DataSheet", delegate(Form form)
				{
					preview = DialogDriver.OnShown("PrintPreviewDialog", delegate(Form dialog)
					{
						// DoEvents lets the preview render its pages before the sheet's page
						// counter is read.
						Application.DoEvents();
						pages = (int)TestHelpers.Field(form, "printPageNumber");
						// Closing the preview lets the sheet's print handler return.
						dialog.Close();
					});
					TestHelpers.Click(form, "printBtn_Click");
					DialogDriver.ClickButton(form, "okBtn");
				});
				child.menuModifyVals_Click(main, EventArgs.Empty);
				sheet.Done(); preview.Done();

				// Four pages: two for the node table and one for each of the other two tables.
				Assert.Equal(4, pages);
			}
		}

		/// <summary>
		/// "Heat" (kWh) is added beside "Water" (kg): Flow carries 40 kg and 5 kWh.
		/// </summary>
		[Fact]
		public void FiltersLeaveOutComponentsAndDimensions()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = OpenTestDiagram(main);
				SStream flow = child.data.Streams[0];
				SComponent heat = new SComponent();
				heat.Name = "Heat";
				heat.Dimension = "kWh";
				child.data.Components.Add(heat);
				flow.Components[heat] = 5;

				DialogDriver components = DialogDriver.OnShown("FilterChoose", delegate(Form form)
				{
					((FilterChoose)form).itemsList.SetItemChecked(0, false);
					DialogDriver.ClickButton(form, "okBtn");
				});
				child.menuFilterComponents_Click(main, EventArgs.Empty);
				components.Done();
				Assert.Equal(5f, flow.Value);

				DialogDriver name = DialogDriver.OnShown("FilterName", delegate(Form form)
				{
					((FilterName)form).nameTx.Text = "No water";
					DialogDriver.ClickButton(form, "okBtn");
				});
				// The last item of the filters menu saves the current choice as a named filter.
				ContextMenu menu = (ContextMenu)TestHelpers.Call(child, "CreateFiltersMenu");
				menu.MenuItems[menu.MenuItems.Count - 1].PerformClick();
				name.Done();

				DialogDriver dimensions = DialogDriver.OnShown("FilterChoose", delegate(Form form)
				{
					CheckedListBox items = ((FilterChoose)form).itemsList;
					// Item 0 opens unchecked after Water was left out.
					Assert.False(items.GetItemChecked(0));
					items.SetItemChecked(0, true);
					// Checking 0 and unchecking 1 keeps kg and leaves out kWh, so Flow is worth
					// Water's 40 alone.
					items.SetItemChecked(1, false);
					DialogDriver.ClickButton(form, "okBtn");
				});
				child.menuFilterUnits_Click(main, EventArgs.Empty);
				dimensions.Done();
				Assert.Equal(40f, flow.Value);

				menu = (ContextMenu)TestHelpers.Call(child, "CreateFiltersMenu");
				// The saved filter comes first in a freshly built menu.
				Assert.Equal("No water", menu.MenuItems[0].Text);
				menu.MenuItems[0].PerformClick();
				// Applying "No water" again leaves Water out, back to Heat's 5.
				Assert.Equal(5f, flow.Value);
			}
		}
	}
}
