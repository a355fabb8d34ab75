/*
 * Unit tests for DeviceItems: splitting a device ID string into fields, and querying fake USB
 * device folders where only vendor 05f9 should match.
 */
#:package xunit.v3@3.2.2
#:project ../src/CynoNo.csproj
using CynoNo;
using Xunit;

public class DeviceItemsTests
{
	[Fact]
	public void SplitsDeviceId()
	{
		// A quoted ID with doubled backslashes still splits into three fields.
		DeviceItems item = new DeviceItems(@"""USB\\VID_05F9&PID_2215\\S/N_G1234""");
		Assert.Equal(new[] { "05F9", "2215", "G1234" }, new[] { item.VID, item.PID, item.SN });
		
		item = new DeviceItems(@"USB\VID_05F9&PID_2215\");
		// With no serial segment, all three fields stay null.
		Assert.Equal(new string[3], new[] { item.VID, item.PID, item.SN });
	}
	
	[Fact]
	public void QueriesOnlyDatalogicDevices()
	{
		string root = Directory.CreateTempSubdirectory().FullName;
		Device(root + "/1-1", "05f9", "2215", "G1234");
		Device(root + "/1-2", "046d", "c077", "X1");
		// The query reads the fake device folders from this directory.
		Environment.SetEnvironmentVariable("USB_DEVICES", root);
		// Under Turkish culture, lower-case hex must still come back upper-case.
		System.Globalization.CultureInfo.CurrentCulture = new("tr-TR");
		
		DeviceItems item = Assert.Single(DeviceItems.QueryDatalogicDevices());
		Assert.Equal(new[] { "05F9", "2215", "G1234" }, new[] { item.VID, item.PID, item.SN });
	}
	
	private static void Device(string folder, string vendor, string product, string serial)
	{
		Directory.CreateDirectory(folder);
		File.WriteAllText(folder + "/idVendor", vendor + "\n");
		File.WriteAllText(folder + "/idProduct", product + "\n");
		File.WriteAllText(folder + "/serial", serial + "\n");
	}
}
