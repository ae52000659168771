/*
 * One point of a cut line for XML serialization: a Cut flag written as an attribute and a Position
 * element, which the constructor sets to a new Point2D so a fresh point already has one.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Xml.Serialization;

namespace NormeLin.Plm.PlateNesting
{
    [System.Diagnostics.DebuggerDisplay("Cut={this.Cut}, Pos={this.Position}")]
    [System.Serializable]
    public class CutLinePoint
    {
        private bool _cut;
        private Point2D _position;

        [XmlAttribute("Cut")]
        public bool Cut { get => _cut; set => _cut = value; }

        [XmlElement("Position")]
        public Point2D Position { get => _position; set => _position = value; }

        public CutLinePoint()
        {
            this.Position = new Point2D();
        }
    }
}
