using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using Security;

namespace SankeyEditor.Register
{
	public class Client
	{
		NetworkStream stream;

		/// <summary>
		/// Returns true only when the server's reply hash matches the local one; every failure is
		/// reported in a message box and returns false.
		/// </summary>
		public bool Register(string server, string password)
		{
			bool good = false;
			try
			{
				TcpClient tc = new TcpClient();
				tc.Connect(server, 2317);
				tc.LingerState.Enabled = true;
				tc.LingerState.LingerTime = 10;
				// Both timeouts are in milliseconds, so each read or write waits up to 50 seconds.
				tc.ReceiveTimeout = 50000;
				tc.SendTimeout = 50000;
				stream = tc.GetStream();
				BinaryReader f = new BinaryReader(stream);
				BinaryWriter w = new BinaryWriter(stream);
				string serverRegisterKey = "SERVER_REGISTER_KEY_PLACEHOLDER";
				string XMLRegisterKey = "1.2.3";
				string UKK = "SALT_PLACEHOLDER";
				string setToHash = serverRegisterKey.Trim() + XMLRegisterKey.Trim() + UKK;
				// The server must produce the same hash from the two keys it receives below, so
				// any change to this concatenation must match the server.
				string hash = Hash.GetHash(setToHash, Hash.HashType.MD5);
				// Read the server's protocl signature
				string serverSig = f.ReadString();
				if (serverSig == "SankeyServer")
				{
					// send password and recieve OK message
					byte [] bytepw = EncryptPassword(password);
					// The password goes as an Int32 length followed by the raw bytes, not as a
					// BinaryWriter string.
					w.Write(bytepw.Length);
					w.Write(bytepw);
					string serverResp = f.ReadString();
					if (serverResp == "!OK")
					{
						w.Write(serverRegisterKey);
						w.Write(XMLRegisterKey);
						// Read server hash
						string GetHash = f.ReadString();
						// compare the two hashes 
						if (GetHash != hash)
							MessageBox.Show("Invalid registration key recieved from the server","Client");
						else
							good = true;
					}
					else
						MessageBox.Show("Wrong server password");					 
				}
				else
					throw new Exception("Bad Header");
				
				f.Close();
				w.Close();
				tc.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show("Failed to communicate with the server\n" + e.Message);
			}
			return good;
		}

		/// <summary>
		/// Each output byte becomes the next seed. For "A" (UTF-16 bytes 0x41 0x00), seed 0xA7
		/// gives 0xE6, then 0x00 XOR 0xE6 gives 0xE6. The output is always as long as the input,
		/// two bytes per character.
		/// </summary>
		public static byte [] EncryptPassword(string pass)
		{
			// Convert the string to unicode
			UnicodeEncoding un = new UnicodeEncoding();
			byte [] bytearray = un.GetBytes(pass);
			byte [] encryptedb = new byte[bytearray.Length];
			byte seed = 167;

			for(int i=0;i<bytearray.Length;i++)
			{
				encryptedb[i] = (byte)(bytearray[i] ^ seed);
				seed = (byte)(seed ^ bytearray[i]);
			}

			return encryptedb;
		}

	}
}
