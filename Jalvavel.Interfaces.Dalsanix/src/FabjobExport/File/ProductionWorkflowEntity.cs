/*
 * Describes one production step of a part, naming the workstation, the tooling, a time and a
 * workstation type, in a form XmlSerializer can write. Inside Part, each step is written under the
 * "Gamme" element name of the containing list. Text members turn null into an empty string so
 * their elements always appear, and Order fixes their sequence from 0 to 3.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport.File
{
    [Serializable]
    [XmlRoot(ElementName = "Gamme")]
    public class ProductionWorkflowEntity
    {
        private string workstationName = string.Empty;
        [XmlElement(ElementName = "Machine", Order = 0)]
        public string WorkstationName
        {
            get { return workstationName; }
            set
            {
                if (value == null)
                {
                    workstationName = string.Empty;
                    return;
                }

                workstationName = value;
            }
        }

        private string toolingName = string.Empty;
        [XmlElement(ElementName = "Usinage", Order = 1)]
        public string ToolingName
        {
            get { return toolingName; }
            set
            {
                if (value == null)
                {
                    toolingName = string.Empty;
                    return;
                }

                toolingName = value;
            }
        }

        /// <summary>
        /// A plain int, so XmlSerializer writes it in invariant form, and it stays 0 when the input
        /// has no "Temps" element.
        /// </summary>
        private int productionTime = 0;
        [XmlElement(ElementName = "Temps", Order = 2)]
        public int ProductionTime { get => productionTime; set => productionTime = value; }

        private string workstationType = string.Empty;
        [XmlElement(ElementName = "Type", Order = 3)]
        public string WorkstationType
        {
            get { return workstationType; }
            set
            {
                if (value == null)
                {
                    workstationType = string.Empty;
                    return;
                }

                workstationType = value;
            }
        }
    }
}
