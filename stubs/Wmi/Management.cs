// Stand-in for Windows Management Instrumentation (System.Management), which Mono does not implement: the
// query of the USB printer's hub (Win32_USBHub) that RendaTo's USBPrintControl.Open builds the printer's device
// path from. It answers as a machine with one USB root hub, "USB\ROOT_HUB\0"; the device path formed from
// it, "USB#ROOT_HUB#0#{a5dcbf10-6530-11d2-901f-00c04fb951ed}" in the working folder, is the printer's
// device: where it exists a printer is connected; a FIFO there, read by whoever plays the printer, takes
// the rows written to it. Any other class has no instances.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class SelectQuery
    {
        public SelectQuery(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties.TryGetValue(propertyName, out object value) ? value : null; }
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator<ManagementObject> GetEnumerator() { return objects.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            var found = new List<ManagementObject>();
            if (string.Equals(query.ClassName, "Win32_USBHub", StringComparison.OrdinalIgnoreCase))
            {
                found.Add(new ManagementObject(new Dictionary<string, object>
                {
                    { "DeviceID", @"USB\ROOT_HUB\0" },
                    { "Description", "USB Root Hub" },
                }));
            }
            return new ManagementObjectCollection(found);
        }
    }
}
