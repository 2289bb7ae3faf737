namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// A meter found by the search: its name and how it is connected.
    /// </summary>
    public class DeviceInfo
    {
        public string DeviceName { get; set; }
        public string PortName { get; set; }
    }
}
