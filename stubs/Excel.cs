// Stands in for the spreadsheet program's interop library (the Excel type library, version 11),
// with the members DataSheet uses. A workbook has one sheet whose cells are kept in memory. A text
// written to a cell is kept as a number or a date when it reads as one in the current culture
// (Value2 of a date is its OLE automation date), as text otherwise; formulas are kept as written
// and not computed. SaveAs writes the values as a tab-separated text grid that Open reads back;
// cell colours are not kept.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Excel
{
	public enum XlReferenceStyle
	{
		xlA1 = 1
	}

	public class Application
	{
		private Workbooks workbooks = new Workbooks();

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		/// <summary>The sheet of the workbook opened or added last.</summary>
		public object ActiveSheet
		{
			get { return workbooks.Last.ActiveSheet; }
		}

		public void Quit()
		{
			workbooks.List.Clear();
		}
	}

	public class ApplicationClass : Application
	{
	}

	public class Workbooks
	{
		internal ArrayList List = new ArrayList();

		internal _Workbook Last
		{
			get { return (_Workbook)List[List.Count - 1]; }
		}

		public _Workbook Add(object template)
		{
			_Workbook workbook = new _Workbook(this);
			List.Add(workbook);
			return workbook;
		}

		public _Workbook Open(string fileName, object updateLinks, object readOnly, object format,
			object password, object writeResPassword, object ignoreReadOnlyRecommended, object origin,
			object delimiter, object editable, object notify, object converter, object addToMru,
			object local, object corruptLoad)
		{
			_Workbook workbook = Add(Missing.Value);
			workbook.Sheet.Load(fileName);
			return workbook;
		}
	}

	public class _Workbook
	{
		private Workbooks workbooks;
		internal _Worksheet Sheet = new _Worksheet();

		internal _Workbook(Workbooks workbooks)
		{
			this.workbooks = workbooks;
		}

		public object ActiveSheet
		{
			get { return Sheet; }
		}

		/// <summary>Closes without saving; SaveAs is the way to write the workbook.</summary>
		public void Close(object saveChanges, object fileName, object routeWorkbook)
		{
			workbooks.List.Remove(this);
		}
	}

	internal class Cell
	{
		// A double (also for a date), a string, or null for an empty cell.
		public object Value;
		public bool IsDate;
	}

	public class _Worksheet
	{
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
		// Cells by row * 65536 + column.
		private Hashtable cells = new Hashtable();

		public Range Cells
		{
			get { return new Range(this, 1, 1); }
		}

		/// <summary>
		/// The cells from one A1 reference to the other, as in get_Range("A3", "L3"); only their
		/// colours are set, and those are not kept.
		/// </summary>
		public Range get_Range(object cell1, object cell2)
		{
			int top, left;
			ParseReference((string)cell1, out top, out left);
			return new Range(this, top, left);
		}

		public void SaveAs(string fileName, object fileFormat, object password, object writeResPassword,
			object readOnlyRecommended, object createBackup, object addToMru, object textCodepage,
			object textVisualLayout, object local)
		{
			int rows = 0;
			int columns = 0;
			foreach (long key in cells.Keys)
			{
				if (((Cell)cells[key]).Value != null)
				{
					rows = Math.Max(rows, (int)(key / 65536));
					columns = Math.Max(columns, (int)(key % 65536));
				}
			}
			StreamWriter writer = new StreamWriter(fileName);
			for (int row = 1; row <= rows; row++)
			{
				string[] fields = new string[columns];
				for (int column = 1; column <= columns; column++)
					fields[column - 1] = Escape(WriteField(GetCell(row, column)));
				writer.WriteLine(string.Join("\t", fields));
			}
			writer.Close();
		}

		internal void Load(string fileName)
		{
			cells.Clear();
			StreamReader reader = new StreamReader(fileName);
			string line;
			int row = 1;
			while ((line = reader.ReadLine()) != null)
			{
				string[] fields = line.Split('\t');
				for (int i = 0; i < fields.Length; i++)
				{
					Cell cell = new Cell();
					cell.Value = ReadField(Unescape(fields[i]), out cell.IsDate);
					cells[Key(row, i + 1)] = cell;
				}
				row++;
			}
			reader.Close();
		}

		internal Cell GetCell(int row, int column)
		{
			return (Cell)cells[Key(row, column)];
		}

		internal Cell GetOrAddCell(int row, int column)
		{
			Cell cell = GetCell(row, column);
			if (cell == null)
			{
				cell = new Cell();
				cells[Key(row, column)] = cell;
			}
			return cell;
		}

		/// <summary>Stores a value the way the spreadsheet program takes typed input.</summary>
		internal void SetValue(int row, int column, object value)
		{
			Cell cell = GetOrAddCell(row, column);
			cell.IsDate = false;
			if (value is string)
			{
				string text = (string)value;
				double number;
				DateTime date;
				if (text == "")
					cell.Value = null;
				else if (text.StartsWith("="))
					cell.Value = text;
				else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) &&
					!double.IsNaN(number) && !double.IsInfinity(number))
					cell.Value = number;
				else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date))
				{
					cell.Value = date.ToOADate();
					cell.IsDate = true;
				}
				else
					cell.Value = text;
			}
			else if (value == null || value is DBNull)
				cell.Value = null;
			else
				cell.Value = Convert.ToDouble(value);
		}

		private static long Key(int row, int column)
		{
			return (long)row * 65536 + column;
		}

		private static void ParseReference(string reference, out int row, out int column)
		{
			int i = 0;
			column = 0;
			while (char.IsLetter(reference[i]))
			{
				column = column * 26 + (reference[i] - 'A' + 1);
				i++;
			}
			row = int.Parse(reference.Substring(i));
		}

		/// <summary>
		/// Numbers and dates are written in the invariant culture; a text that would read back as
		/// something else gets a leading apostrophe, as in the spreadsheet program.
		/// </summary>
		private static string WriteField(Cell cell)
		{
			if (cell == null || cell.Value == null)
				return "";
			if (cell.IsDate)
				return DateTime.FromOADate((double)cell.Value).ToString(DateFormat, CultureInfo.InvariantCulture);
			if (cell.Value is double)
				return ((double)cell.Value).ToString("R", CultureInfo.InvariantCulture);
			string text = (string)cell.Value;
			bool isDate;
			if ((ReadField(text, out isDate) as string) != text)
				text = "'" + text;
			return text;
		}

		private static object ReadField(string field, out bool isDate)
		{
			isDate = false;
			double number;
			DateTime date;
			if (field == "")
				return null;
			if (field.StartsWith("'"))
				return field.Substring(1);
			if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number;
			if (DateTime.TryParseExact(field, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				isDate = true;
				return date.ToOADate();
			}
			return field;
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string Unescape(string text)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
				{
					i++;
					result.Append(text[i] == 't' ? '\t' : text[i] == 'r' ? '\r' : text[i] == 'n' ? '\n' : text[i]);
				}
				else
					result.Append(text[i]);
			}
			return result.ToString();
		}
	}

	public class Range
	{
		private _Worksheet sheet;
		private int top, left;

		internal Range(_Worksheet sheet, int top, int left)
		{
			this.sheet = sheet;
			this.top = top;
			this.left = left;
		}

		/// <summary>Reads as the cell at that place in this range; writing sets its value.</summary>
		public object this[object row, object column]
		{
			get
			{
				int cellRow = top + Convert.ToInt32(row) - 1;
				int cellColumn = left + Convert.ToInt32(column) - 1;
				return new Range(sheet, cellRow, cellColumn);
			}
			set { sheet.SetValue(top + Convert.ToInt32(row) - 1, left + Convert.ToInt32(column) - 1, value); }
		}

		/// <summary>The first cell's value: a double for numbers and dates, a string, or null.</summary>
		public object Value2
		{
			get
			{
				Cell cell = sheet.GetCell(top, left);
				return cell == null ? null : cell.Value;
			}
		}

		/// <summary>The first cell's value as shown.</summary>
		public object Text
		{
			get
			{
				Cell cell = sheet.GetCell(top, left);
				if (cell == null || cell.Value == null)
					return "";
				if (cell.IsDate)
					return DateTime.FromOADate((double)cell.Value).ToString();
				if (cell.Value is double)
					return ((double)cell.Value).ToString("G10");
				return cell.Value;
			}
		}

		public Interior Interior
		{
			get { return new Interior(); }
		}

		public Font Font
		{
			get { return new Font(); }
		}

		/// <summary>The relative A1 address, as DataSheet asks for it (row and column absolute 0).</summary>
		public string get_Address(object rowAbsolute, object columnAbsolute, XlReferenceStyle referenceStyle,
			object external, object relativeTo)
		{
			string name = "";
			for (int rest = left; rest > 0; rest = (rest - 1) / 26)
				name = (char)('A' + (rest - 1) % 26) + name;
			return name + top;
		}
	}

	/// <summary>A colour of the cells of a range; the text file keeps none, so setting it keeps nothing.</summary>
	public class CellColor
	{
		public object Color
		{
			set { }
		}
	}

	public class Interior : CellColor
	{
	}

	public class Font : CellColor
	{
	}
}
