/*
 * Prints the vendor, product and serial of every device the query returns.
 */
#:project src/CynoNo.csproj
foreach (CynoNo.DeviceItems device in CynoNo.DeviceItems.QueryDatalogicDevices())
{
	Console.WriteLine($"VID {device.VID} PID {device.PID} SN {device.SN}");
}
