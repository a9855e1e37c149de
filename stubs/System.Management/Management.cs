// Stand-in for WMI's System.Management, which Mono lacks and which is a service of the Windows host.
// Only the members TxLicenseManager calls. The two classes it asks for are answered from this
// machine: Win32_NetworkAdapterConfiguration from the network interfaces, Win32_Processor from
// the kernel's /proc/cpuinfo.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            switch (className)
            {
                case "Win32_NetworkAdapterConfiguration":
                    return new ManagementObjectCollection(NetworkAdapters());
                case "Win32_Processor":
                    return new ManagementObjectCollection(new[] { FirstProcessor() });
                default:
                    throw new NotSupportedException("The WMI stand-in does not serve the class " + className);
            }
        }

        /// <summary>
        /// One object per adapter other than loopback. IPEnabled is true where the adapter is up
        /// and has an address; MacAddress is in WMI's form, e.g. "00:1A:2B:3C:4D:5E".
        /// </summary>
        private static IEnumerable<ManagementObject> NetworkAdapters()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                bool ipEnabled = adapter.OperationalStatus == OperationalStatus.Up
                    && adapter.GetIPProperties().UnicastAddresses.Count > 0;
                string macAddress = string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                yield return new ManagementObject(new Dictionary<string, object>
                {
                    { "IPEnabled", ipEnabled },
                    { "MacAddress", macAddress },
                });
            }
        }

        // The EDX feature bits of CPUID leaf 1, by the names the kernel lists them under in "flags".
        private static readonly string[] EdxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe",
        };

        /// <summary>
        /// The first processor in /proc/cpuinfo. On x86 its ProcessorId is CPUID leaf 1's EDX then
        /// EAX in hex, rebuilt from the flags, family, model and stepping; on Arm it is the main ID
        /// register rebuilt from implementer, variant, part and revision.
        /// </summary>
        private static ManagementObject FirstProcessor()
        {
            Dictionary<string, string> cpu = new Dictionary<string, string>();
            foreach (string line in File.ReadLines("/proc/cpuinfo"))
            {
                if (line.Trim().Length == 0 && cpu.Count > 0)
                    break;
                int colon = line.IndexOf(':');
                if (colon > 0 && !cpu.ContainsKey(line.Substring(0, colon).Trim()))
                    cpu.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
            }

            string processorId = "";
            if (cpu.ContainsKey("cpu family") && cpu.ContainsKey("model") && cpu.ContainsKey("stepping"))
            {
                int family = int.Parse(cpu["cpu family"]);
                int model = int.Parse(cpu["model"]);
                uint eax = (uint)(int.Parse(cpu["stepping"]) | (model & 0xF) << 4 | Math.Min(family, 15) << 8
                    | (model >> 4) << 16 | Math.Max(family - 15, 0) << 20);
                string[] flags = cpu.ContainsKey("flags") ? cpu["flags"].Split(' ') : new string[0];
                uint edx = 0;
                for (int bit = 0; bit < EdxFlags.Length; bit++)
                {
                    if (EdxFlags[bit] != "" && flags.Contains(EdxFlags[bit]))
                        edx |= 1u << bit;
                }
                processorId = edx.ToString("X8") + eax.ToString("X8");
            }
            else if (cpu.ContainsKey("CPU implementer") && cpu.ContainsKey("CPU part"))
            {
                long midr = Hex(cpu, "CPU implementer") << 24 | Hex(cpu, "CPU variant") << 20 | 0xFL << 16
                    | Hex(cpu, "CPU part") << 4 | Hex(cpu, "CPU revision");
                processorId = midr.ToString("X16");
            }
            return new ManagementObject(new Dictionary<string, object> { { "ProcessorId", processorId } });
        }

        // cpuinfo gives Arm's fields as "0x41" or as a plain decimal.
        private static long Hex(Dictionary<string, string> cpu, string field)
        {
            string value;
            if (!cpu.TryGetValue(field, out value))
                return 0;
            return value.StartsWith("0x") ? Convert.ToInt64(value.Substring(2), 16) : long.Parse(value);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> values;

        internal ManagementObject(Dictionary<string, object> values)
        {
            this.values = values;
            Properties = new PropertyDataCollection(values);
        }

        public object this[string propertyName]
        {
            get { return values[propertyName]; }
        }

        public PropertyDataCollection Properties { get; private set; }

        public void Dispose()
        {
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(values[propertyName]); }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }
}
