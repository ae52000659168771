/*
 * Describes a drawing as a ProjectItem with a designer, a construction flag, a status and an
 * optional priority. XmlSerializer writes them in Order 0 to 3, after the inherited members.
 */
using System;
using System.Xml.Serialization;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Drawing")]
    [System.Diagnostics.DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Drawing : ProjectItem
    {
        /// <summary>
        /// A null designer string produces no Designer element.
        /// </summary>
        [XmlElement("Designer", Order = 0)]
        public String Designer
        {
            get { return _designer; }
            set { _designer = value; }
        }

        [XmlElement("IsConstructionDrawing", Order = 1)]
        public Boolean IsConstructionDrawing
        {
            get { return _isConstructionDrawing; }
            set { _isConstructionDrawing = value; }
        }

        [XmlElement("Status", Order = 2)]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [XmlElement("Priority", Order = 3)]
        public int? Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
        /// <summary>
        /// Priority is written only when set. Status has no such flag, so an unassigned status is
        /// still written, as 0.
        /// </summary>
        [XmlIgnore]
        public bool PrioritySpecified => Priority.HasValue;

        #region Private Vars

        private string _designer;
        private Boolean _isConstructionDrawing;
        private int _status;
        private int? _priority;

        #endregion
    }
}
