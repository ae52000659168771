// The time report of the DDDMachineNC simulator (ttsTimeCalc.xml) as MinosseTTSTimeCalc reads it: its total duration and its
// phases, each a name and an overall duration (milliseconds). Written from that caller; the classes are in no part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Jalvavel.Processes.Plm.Minosse.TTS
{
    public class TTS_xreport
    {
        public double duration { get; set; }

        public List<TTS_xphase> phase { get; } = new List<TTS_xphase>();

        /// <summary>Reads the report file. A value is read from the attribute or the child element of its name; a phase is
        /// any element named phase under the root. False with the exception when the file cannot be read.</summary>
        public static bool LoadFromFile(string fileName, out TTS_xreport report, out Exception exception)
        {
            report = null;
            exception = null;
            try
            {
                var document = new XmlDocument { XmlResolver = null };
                document.Load(fileName);
                var root = document.DocumentElement;
                var result = new TTS_xreport { duration = ReadDouble(root, "duration") };
                foreach (XmlNode node in root.SelectNodes(".//phase"))
                {
                    var element = (XmlElement)node;
                    result.phase.Add(new TTS_xphase { name = ReadText(element, "name"), overallDuration = ReadDouble(element, "overallDuration") });
                }
                report = result;
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        private static string ReadText(XmlElement element, string name)
        {
            if (element.HasAttribute(name))
                return element.GetAttribute(name);
            var child = element[name];
            return child?.InnerText;
        }

        private static double ReadDouble(XmlElement element, string name)
        {
            var text = ReadText(element, name);
            return string.IsNullOrWhiteSpace(text) ? 0.0 : double.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    public class TTS_xphase
    {
        public string name { get; set; }

        public double overallDuration { get; set; }
    }
}
