/*
 * Holds a driver's name, uninstall string and install location, all set by the constructor. The
 * class is visible only inside its assembly and has no behaviour of its own.
 */
namespace TalmeLia.Bizlogic.Entity
{
    class DriverPath
    {
        public string driverName { get; set; }
        public string driverUninstallString { get; set; }
        public string driverInstallLocation { get; set; }
        public DriverPath(string driverName, string driverUninstallString, string driverInstallLocation)
        {
            this.driverName = driverName;
            this.driverInstallLocation = driverInstallLocation;
            this.driverUninstallString = driverUninstallString;
        }
    }
}
