// Stand-in for System.Management (WMI), which throws NotImplementedException under Mono: only the
// members the program calls. Win32_PnPEntity lists the stand-in interface box (VID 0x16C0,
// PID 0x05DF) while it is plugged in, that is while the file named by the environment variable
// CONFIGURATOR_SENSOR exists, and nothing otherwise.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string Query;

        public ManagementObjectSearcher(string query)
        {
            Query = query;
        }

        public ManagementObjectCollection Get()
        {
            var found = new List<ManagementObject>();
            string sensorFile = Environment.GetEnvironmentVariable("CONFIGURATOR_SENSOR");
            if (Query.Contains("Win32_PnPEntity") && !string.IsNullOrEmpty(sensorFile) && File.Exists(sensorFile))
            {
                found.Add(new ManagementObject(@"USB\VID_16C0&PID_05DF\5&1A2B3C4D&0&1", "USB Input Device"));
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> Objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return Objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        public PropertyDataCollection Properties = new PropertyDataCollection();

        internal ManagementObject(string deviceId, string description)
        {
            Properties.Add("DeviceID", deviceId);
            Properties.Add("Description", description);
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> Data = new Dictionary<string, PropertyData>();

        internal void Add(string name, object value)
        {
            Data[name] = new PropertyData { Value = value };
        }

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData property;
                return Data.TryGetValue(propertyName, out property) ? property : null;
            }
        }
    }

    public class PropertyData
    {
        public object Value;
    }
}
