/*
 * Queries WMI for USB controller-to-device links and parses the matching device IDs into vendor,
 * product and serial fields. QueryDatalogicDevices keeps the text after the PnP entity key in each
 * link and passes it to the constructor, which splits that text and strips the prefixes.
 */
using System;
using System.Management;
using System.Collections.Generic;

namespace CynoNo
{
	public class DeviceItems
	{
		public readonly string VID;
		public readonly string PID;
		public readonly string SN;
		
		public DeviceItems(string device)
		{
			// A three-piece result, as from USB\VID_x&PID_y\serial, fills the fields; any other
			// count leaves all three null.
			string[] splits = device.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
			if (splits.Length == 3)
			{
				VID = splits[0];
				PID = splits[1];
				SN = splits[2];
				
				if (VID.Contains("VID_"))
				{
					VID = VID.Replace("VID_", "");
				}
				
				if (PID.Contains("PID_"))
				{
					PID = PID.Replace("PID_", "");
				}
				
				if (SN.Contains("S/N_"))
				{
					SN = SN.Replace("S/N_", "");
				}
			}
		}
		
		private static string[] splitter = { "USB", "&", "\\", "\""};
		
		public static List<DeviceItems> QueryDatalogicDevices()
		{
			List<DeviceItems> devices = new List<DeviceItems>();
			
			const string wql = @"SELECT * FROM Win32_USBControllerDevice";
			
			ObjectQuery query = new WqlObjectQuery(wql);
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
			
			const string subGet = @"WIN32_PNPENTITY.DEVICEID=";
			
			foreach (ManagementObject m in searcher.Get())
			{
				// Uppercasing makes the uppercase key and prefix checks match whatever case the
				// path uses.
				var dependentProps = m.ToString()
					.ToUpperInvariant();
				
				if (dependentProps.Contains(subGet))
				{
					dependentProps = dependentProps.Substring(dependentProps.IndexOf(subGet) + subGet.Length);
					
					if(dependentProps.Contains("VID_05F9") && !dependentProps.Contains("MI_"))
					{
						devices.Add(new DeviceItems(dependentProps));
					}
				}
			}
			
			return devices;
		}
	}
}
