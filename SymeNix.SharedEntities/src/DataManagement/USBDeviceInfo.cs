/*
 * Holds a device's ID, name and description, all set once through the constructor. The private
 * setters stop code outside the class from changing them afterwards.
 */
namespace SymeNix.SharedEntities.DataManagement
{
    public class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string name, string description)
        {
            this.DeviceID = deviceID;
            this.Name = name;
            this.Description = description;
        }
        public string DeviceID { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
    }
}
