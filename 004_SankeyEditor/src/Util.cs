using System;
using System.Text;
using System.Windows.Forms;

namespace SankeyEditor
{
	public class Util
	{
		private Util()
		{
		}

		/// <summary>
		/// The stored database password: its UTF-16 bytes XOR-chained from the seed 167, as the
		/// licence client sends its password.
		/// </summary>
		public static byte[] EncryptPassword(string pass)
		{
			return Register.Client.EncryptPassword(pass);
		}

		public static string DecryptPassword(byte[] encrypted)
		{
			byte[] bytearray = new byte[encrypted.Length];
			byte seed = 167;

			for(int i=0;i<encrypted.Length;i++)
			{
				bytearray[i] = (byte)(encrypted[i] ^ seed);
				seed = (byte)(seed ^ bytearray[i]);
			}

			return new UnicodeEncoding().GetString(bytearray);
		}

		/// <summary>
		/// Mono's DataGrid keeps no row for the first row added to an empty table, so a grid is
		/// bound again once its table is filled.
		/// </summary>
		public static void RebindGrid(DataGrid grid)
		{
			object view = grid.DataSource;
			grid.DataSource = null;
			grid.DataSource = view;
		}

		/// <summary>
		/// Gives every button, check box and radio button inside the control the system's look,
		/// at any depth.
		/// </summary>
		public static void RecursivelyFormatForWinXP(Control control)
		{
			foreach(Control child in control.Controls)
			{
				if (child is ButtonBase)
					((ButtonBase)child).FlatStyle = FlatStyle.System;
				RecursivelyFormatForWinXP(child);
			}
		}
	}
}
