using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management; 
using System.Diagnostics;

namespace Security
{
	/// <summary>
	/// Collects system and user information
	/// </summary>
	public class MySystemInformation
	{
		public string HDser = null;
		public string NWCardID = null;
		public string IP = null;
		public string GateWayIP = null;
		public string DNSIP = null;
		public string NetMask = null;
		public string UserName = null;
		public string DomainName = null;
		public string DirContents = null;
		public string MoreIpInfo = null;

		[DllImport("wininet.dll", EntryPoint="InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(out int Description,int ReservedValue);

		/// <summary>
		/// Everything is gathered eagerly here, so construction runs two console processes and
		/// several WMI queries and can take noticeable time.
		/// </summary>
		public MySystemInformation()
		{
			HardDrive myHardDrive = new HardDrive();
			HDser = myHardDrive.SerialNo;

			NWCard myNWCard = new NWCard();
			NWCardID = myNWCard.MACAddress;

			MoreIpInfo = GetMoreIpInfo();
			UserName = SystemInformation.UserName;
			DomainName = SystemInformation.UserDomainName;
			ListIP();
			
			DirContents = DirCommand();
		}

		/// <summary>
		/// Get more IP information by calling ipconfig /all
		/// </summary>
		/// <returns></returns>
		public string GetMoreIpInfo()
		{
			// UseShellExecute must stay false for the output redirection to work. ReadToEnd blocks
			// until the process closes its output.
			Process p = new Process();
			p.StartInfo.FileName = "cmd";
			p.StartInfo.Arguments = " /C ipconfig /all";
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = true;
			p.EnableRaisingEvents = true;
			p.Start();
			return p.StandardOutput.ReadToEnd();
		}

		/// <summary>
		/// Executes dir command
		/// </summary>
		/// <returns></returns>
		public string DirCommand()
		{
			Process p = new Process();
			p.StartInfo.FileName = "cmd";
			p.StartInfo.Arguments = " /C dir c:";
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = true;
			p.EnableRaisingEvents = true;
			p.Start();
			return p.StandardOutput.ReadToEnd();
		}

		/// <summary>
		/// Detect if there is an active internet connection
		/// </summary>
		/// <returns></returns>
		public static bool DetectInternet()
		{
			int desc;
			// Only the connection result is returned; the flags written to desc are dropped.
			return InternetGetConnectedState(out desc,0);
		}

		/// <summary>
		/// Lists IP, GW, DNS, and NetMask
		/// </summary>
		public void ListIP()
		{
			ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection moc = mc.GetInstances();

			// Each enabled adapter overwrites the fields, so the last one enumerated wins.
			foreach(ManagementObject mo in moc)
			{
				if((bool)mo["ipEnabled"])
				{

					String[] arrIpAddress    = (String[])(mo["IpAddress"]);
					String[] arrSubnet    = (String[])(mo["IPSubnet"]);
					String[] arrDefaultGateway  = (String[])(mo["DefaultIPGateway"]);

					try
					{
						// If there is no default gateway, indexing fails and the field holds an
						// error text instead of an address.
						GateWayIP = ((String[])(mo["DefaultIPGateway"]))[0];
					}
					catch (Exception ex)
					{
						GateWayIP = "Error GW" + ex.Message;
					}
				
					try
					{
						DNSIP = mo["DNSHostName"].ToString();
					}
					catch (Exception ex)
					{
						DNSIP = "Error DNS" + ex.Message;
					}
					
					Console.WriteLine("Ipaddress" );
					// Each address overwrites the last, so IP ends as the adapter's final address.
					foreach (string n in arrIpAddress )
					{
						try
						{
							IP=n;
						}
						catch (Exception ex)
						{
							IP = "ERROR IP" + ex.Message;
						}
					}
					
					// Only the first subnet mask is kept.
					foreach (string m in arrSubnet)
					{
						NetMask = m;
						break;
					}
				
				}
			   
			}

		}
	}

	/// <summary>
	/// Get Disk Serial Number
	/// </summary>
	public class HardDrive
	{
		private string model = null; 
		private string type = null; 
		private string serialNo = null;

		public HardDrive()
		{
			try
			{
				serialNo = "";
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(
					"SELECT * FROM Win32_PhysicalMedia");
				int x=0;
				// Serial numbers from all drives are joined with no separator. A drive whose
				// serial is null throws in ToString and is skipped by the inner catch.
				foreach (ManagementObject wmi_HD in searcher.Get())
				{
					try
					{
						if (wmi_HD["SerialNumber"].ToString()==null)
							serialNo += "Error"+x;
						serialNo += wmi_HD["SerialNumber"].ToString(); 
					}
					catch (Exception) 
					{
					}
				}
			}
			catch (Exception e) 
			{
				serialNo = "Error" + e.Message;
				model = "Error"; 
				type = "Error"; 
			}
		}

		#region Properties
		public string Model
		{
			get { return model; }
			set { model = value; }
		}
		public string Type
		{
			get { return type; }
			set { type = value; }
		}
		public string SerialNo
		{
			get { return serialNo; }
			set { serialNo = value; }
		}
		#endregion
	}

	/// <summary>
	/// Gets the MAC address of the first network adapter that has one.
	/// </summary>
	public class NWCard
	{
		private string macaddress = null;

		public NWCard()
		{
			try 
			{ 
				ManagementObjectSearcher searcher = null; 
				ManagementObjectCollection queryCollection = null; 
				searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration"); 
				queryCollection = searcher.Get(); 

				foreach (ManagementObject mo in queryCollection) 
				{ 
					// Adapters without a MAC are skipped. If none has one, the address stays null.
					if (mo["MacAddress"] != null)
					{
						macaddress = mo["MacAddress"].ToString(); 
						break;
					}
				} 
			} 
			catch 
			{ 
				macaddress = "Error";
			} 
		} 

		#region properties
		public string MACAddress {get{return this.macaddress;}}
		#endregion 
	} 
} 
