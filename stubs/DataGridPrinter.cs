// Stands in for the grid printing helpers the data sheet used (DataGridPrinter and PrintGrid):
// DataGridPrinter prints a grid's table page by page, PrintGrid shows the print preview.
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SankeyEditor
{
	public class DataGridPrinter
	{
		private DataGrid grid;
		private DataTable table;
		// The first row not printed yet.
		private int rowIndex = 0;

		public DataGridPrinter(DataGrid grid, DataTable table)
		{
			this.grid = grid;
			this.table = table;
		}

		/// <summary>
		/// Draws the grid's caption, the column headers and as many of the next rows as fit within
		/// the margins. Sets e.HasMorePages while rows remain and returns false when this page held
		/// the last rows.
		/// </summary>
		public bool PrintPage(PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle bounds = e.MarginBounds;
			float rowHeight = grid.Font.GetHeight(g) + 6;
			float y = bounds.Top;

			g.DrawString(grid.CaptionText, grid.CaptionFont, Brushes.Black, bounds.Left, y);
			y += grid.CaptionFont.GetHeight(g) + 6;

			string[] texts = new string[table.Columns.Count];
			for (int i = 0; i < texts.Length; i++)
				texts[i] = table.Columns[i].Caption;
			DrawRow(g, texts, bounds, y, rowHeight, grid.HeaderBackColor, grid.HeaderForeColor);
			y += rowHeight;

			while (rowIndex < table.Rows.Count && y + rowHeight <= bounds.Bottom)
			{
				for (int i = 0; i < texts.Length; i++)
					texts[i] = table.Rows[rowIndex][i].ToString();
				DrawRow(g, texts, bounds, y, rowHeight, Color.White, Color.Black);
				y += rowHeight;
				rowIndex++;
			}
			e.HasMorePages = rowIndex < table.Rows.Count;
			return e.HasMorePages;
		}

		private void DrawRow(Graphics g, string[] texts, Rectangle bounds, float y, float height,
			Color back, Color fore)
		{
			float width = (float)bounds.Width / texts.Length;
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			SolidBrush backBrush = new SolidBrush(back);
			SolidBrush foreBrush = new SolidBrush(fore);
			for (int i = 0; i < texts.Length; i++)
			{
				RectangleF cell = new RectangleF(bounds.Left + i * width, y, width, height);
				g.FillRectangle(backBrush, cell);
				g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
				cell.Inflate(-2, 0);
				g.DrawString(texts[i], grid.Font, foreBrush, cell, format);
			}
			backBrush.Dispose();
			foreBrush.Dispose();
			format.Dispose();
		}
	}

	public class PrintGrid
	{
		/// <summary>Shows the print preview of the document, from which it can be printed.</summary>
		public void ShowPrintDialog(IWin32Window owner, PrintDocument document)
		{
			PrintPreviewDialog preview = new PrintPreviewDialog();
			preview.Document = document;
			preview.ShowDialog(owner);
			preview.Dispose();
		}
	}
}
