using System;

namespace SankeyEditor.Register
{
	/// <summary>
	/// The program's licence state. Registered becomes true only when the licence server accepts
	/// this copy through RegisterCopy; it is kept in memory only, so every start is unregistered.
	/// </summary>
	public class Register
	{
		private static bool registered = false;

		private Register()
		{
		}

		public static bool Registered
		{
			get{ return registered; }
		}

		public static bool DemoVersion
		{
			get{ return false; }
		}

		public static event EventHandler RegisteredChanged;

		/// <summary>
		/// Asks the licence server to accept this copy. The client reports any failure in a
		/// message box; only a success changes Registered.
		/// </summary>
		public static bool RegisterCopy(string server, string password)
		{
			Client client = new Client();
			if (!client.Register(server, password))
				return false;
			if (!registered)
			{
				registered = true;
				if (RegisteredChanged != null)
					RegisteredChanged(null, EventArgs.Empty);
			}
			return true;
		}
	}
}
