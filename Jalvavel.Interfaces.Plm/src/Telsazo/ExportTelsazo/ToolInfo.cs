/*
 * Describes a tool as a flat set of XML attributes: a bevel, two string values, a diameter, and
 * top and bottom angles and thicknesses. Only ToolBevel raises PropertyChanged, and only when its
 * value really changes. The other properties are plain auto-properties and notify no one.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Telsazo.ExportTelsazo
{
    [Serializable]
    public class ToolInfo : INotifyPropertyChanged
    {
        #region Event Based

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the caller's name when propertyName is left out. ToolBevel
        /// passes its name explicitly anyway.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Additional XML properties

        private int toolBevel;
        [XmlAttribute("ToolBevel")] 
        public int ToolBevel
        {
            get { return toolBevel; }
            set
            {
                // Setting the same value again raises no event. For example, assigning 45 twice
                // notifies only once.
                if (toolBevel != value)
                {
                    toolBevel = value;
                    OnPropertyChanged(nameof(ToolBevel));
                }
            }
        }
        [XmlAttribute("ToolTS")] public string ToolTS { get; set; }

        [XmlAttribute("ToolDiameter")] public double ToolDiameter { get; set; }

        [XmlAttribute("ToolCOD")] public string ToolCOD { get; set; }

        [XmlAttribute("TopAngle")] public double TopAngle { get; set; }
        [XmlAttribute("BottomAngle")] public double BottomAngle { get; set; }
        [XmlAttribute("TopThickness")] public double TopThickness { get; set; }
        [XmlAttribute("BottomThickness")] public double BottomThickness { get; set; }
        #endregion
    }
}
