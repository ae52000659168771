using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Reads the machine's description through WMI. Each method gives one entry per WMI object,
    /// named after the object, holding its values under the labels of the *TXTKeys classes. WMI is
    /// Windows only: elsewhere the query throws, and the form's error box shows it.
    /// </summary>
    public static class Wmi
    {
        public static Dictionary<string, Dictionary<string, string>> GetComputerSystemProperties()
        {
            var result = Query("Win32_ComputerSystem", "Name", new Dictionary<string, string>
            {
                { EnvironnementTXTKeys.NAME_COMPUTER, "Name" },
            });
            Dictionary<string, Dictionary<string, string>> system = GetOperatingSystemValues(new Dictionary<string, string>
            {
                { EnvironnementTXTKeys.OPERATING_SYSTEM, "Caption" },
                { EnvironnementTXTKeys.LANGUAGE, "OSLanguage" },
                { EnvironnementTXTKeys.DATE_AND_TIME, "LocalDateTime" },
            });
            string visualStudio = JoinProducts("Microsoft Visual Studio%");
            string cppModules = JoinProducts("Microsoft Visual C++%");
            foreach (var computer in result.Values)
            {
                foreach (var os in system.Values)
                    foreach (var value in os)
                        computer[value.Key] = value.Value;
                computer[EnvironnementTXTKeys.VISUAL_STUDIO_COMPONENTS] = visualStudio;
                computer[EnvironnementTXTKeys.MS_CPP_MODULES] = cppModules;
            }
            return result;
        }

        public static Dictionary<string, Dictionary<string, string>> GetOperatingSystemProperties()
        {
            return GetOperatingSystemValues(new Dictionary<string, string>
            {
                { SystemInformationTXTKeys.UNIVERSAL_PRODUCT_CODE, "SerialNumber" },
                { SystemInformationTXTKeys.PRODUCT_NAME, "Caption" },
                { SystemInformationTXTKeys.UBR, "Version" },
                { SystemInformationTXTKeys.EDITION, "OperatingSystemSKU" },
                { SystemInformationTXTKeys.DATE_INSTALLED, "InstallDate" },
            });
        }

        public static Dictionary<string, Dictionary<string, string>> GetProcessorProperties()
        {
            return Query("Win32_Processor", "DeviceID", new Dictionary<string, string>
            {
                { ProcessorTXTKeys.NAME, "Name" },
                { ProcessorTXTKeys.CAPTION, "Caption" },
                { ProcessorTXTKeys.PROCESSOR_IDENTITY, "ProcessorId" },
                { ProcessorTXTKeys.ARCHITECTURE, "Architecture" },
                { ProcessorTXTKeys.PROCESSOR_MAX_CLOCK_SPEED, "MaxClockSpeed" },
                { ProcessorTXTKeys.CORES, "NumberOfCores" },
            });
        }

        public static Dictionary<string, Dictionary<string, string>> GetVideoControllerProperties()
        {
            return Query("Win32_VideoController", "DeviceID", new Dictionary<string, string>
            {
                { VideoControllerTXTKeys.NAME, "Name" },
                { VideoControllerTXTKeys.NAME_CAPTION, "Caption" },
                { VideoControllerTXTKeys.NAME_DRIVER_DATE, "InstalledDisplayDrivers" },
                { VideoControllerTXTKeys.DRIVER_DATE, "DriverDate" },
                { VideoControllerTXTKeys.DRIVER_VERSION, "DriverVersion" },
            });
        }

        private static Dictionary<string, Dictionary<string, string>> GetOperatingSystemValues(Dictionary<string, string> labels)
        {
            return Query("Win32_OperatingSystem", "CSName", labels);
        }

        /// <summary>
        /// The names of the installed products whose name is like the pattern, one a line.
        /// </summary>
        private static string JoinProducts(string namePattern)
        {
            var names = new List<string>();
            using (var searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_Product WHERE Name LIKE '" + namePattern + "'"))
            using (ManagementObjectCollection objects = searcher.Get())
            {
                foreach (ManagementBaseObject obj in objects)
                    names.Add(Convert.ToString(obj["Name"]));
            }
            return string.Join(Environment.NewLine, names.OrderBy(n => n));
        }

        /// <summary>
        /// One entry per object of the WMI class, named by nameProperty; labels maps each label to
        /// the WMI property read under it. Dates come as DMTF strings and are shown as dates.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> Query(string className, string nameProperty, Dictionary<string, string> labels)
        {
            var result = new Dictionary<string, Dictionary<string, string>>();
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM " + className))
            using (ManagementObjectCollection objects = searcher.Get())
            {
                foreach (ManagementBaseObject obj in objects)
                {
                    var values = new Dictionary<string, string>();
                    foreach (var label in labels)
                    {
                        object value = obj[label.Value];
                        if (value is string[] array)
                            values[label.Key] = string.Join(Environment.NewLine, array);
                        else if (value is string text && text.Length == 25 && text[14] == '.')
                            values[label.Key] = ManagementDateTimeConverter.ToDateTime(text).ToString();
                        else
                            values[label.Key] = Convert.ToString(value);
                    }
                    string name = Convert.ToString(obj[nameProperty]);
                    if (!result.ContainsKey(name))
                        result.Add(name, values);
                }
            }
            return result;
        }
    }
}
