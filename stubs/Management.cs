// Stand-in for WMI off Windows: answers the Win32_USBControllerDevice query from the USB
// devices under /sys/bus/usb/devices, or the folder USB_DEVICES names.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
	public class ObjectQuery
	{
		public ObjectQuery(string query)
		{
		}
	}
	
	public class WqlObjectQuery : ObjectQuery
	{
		public WqlObjectQuery(string query) : base(query)
		{
		}
	}
	
	public class ManagementObjectSearcher
	{
		public ManagementObjectSearcher(ObjectQuery query)
		{
		}
		
		public List<ManagementObject> Get()
		{
			List<ManagementObject> objects = new List<ManagementObject>();
			string root = Environment.GetEnvironmentVariable("USB_DEVICES") ?? "/sys/bus/usb/devices";
			
			// A missing root lists nothing, as WMI does without USB.
			if (!Directory.Exists(root))
			{
				return objects;
			}
			
			foreach (string folder in Directory.GetDirectories(root))
			{
				// Interfaces such as 1-1:1.0 have no idVendor.
				if (File.Exists(folder + "/idVendor"))
				{
					string id = $"USB\\VID_{Read(folder + "/idVendor")}&PID_{Read(folder + "/idProduct")}\\{Read(folder + "/serial")}";
					objects.Add(new ManagementObject($"Win32_PnPEntity.DeviceID=\"{id}\""));
				}
			}
			
			return objects;
		}
		
		private static string Read(string file)
		{
			return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
		}
	}
	
	public class ManagementObject
	{
		private readonly string path;
		
		public ManagementObject(string path)
		{
			this.path = path;
		}
		
		public override string ToString()
		{
			return path;
		}
	}
}
