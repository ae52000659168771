/*
 * Holds four cut values as doubles, one for the web and one for the flange at each of the start
 * and end, written as XML attributes of an Angles element. Emptiness is tracked by a flag, not by
 * the values. Any setter clears the flag and only Clear sets it again, so assigning 0 still marks
 * the object as used.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Angles")]
    [Serializable]
    public class Angles
    {
        private double webStartCut;
        private double webEndCut;
        private double flangeStartCut;
        private double flangeEndCut;

        [XmlAttribute("WebStartCut")]
        public double WebStartCut
        {
            get { return webStartCut; }
            set { webStartCut = value; isEmpty = false; }
        }

        [XmlAttribute("WebEndCut")]
        public double WebEndCut
        {
            get { return webEndCut; }
            set { webEndCut = value; isEmpty = false; }
        }

        [XmlAttribute("FlangeStartCut")]
        public double FlangeStartCut
        {
            get { return flangeStartCut; }
            set { flangeStartCut = value; isEmpty = false; }
        }

        [XmlAttribute("FlangeEndCut")]
        public double FlangeEndCut
        {
            get { return flangeEndCut; }
            set { flangeEndCut = value; isEmpty = false; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get { return isEmpty; }
        }

        public void Clear()
        {
            webStartCut = 0;
            webEndCut = 0;
            flangeStartCut = 0;
            flangeEndCut = 0;
            isEmpty = true;
        }

        /// <summary>
        /// Starts true, so a new instance counts as empty until a setter runs; Part reads IsEmpty
        /// to decide whether to write the Angles element.
        /// </summary>
        private bool isEmpty = true;
    }
}
