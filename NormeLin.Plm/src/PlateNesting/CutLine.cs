/*
 * Describes one cut line as an XML-serializable record: a line type, written as the Type
 * attribute, and an ordered list of points, written as Point items inside a Points element. A new
 * instance starts as ContourFormList with an empty point list.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NormeLin.Plm.PlateNesting
{
    [System.Diagnostics.DebuggerDisplay("Type={this.Type}, Points={this.Points}")]
    [System.Serializable]
    public class CutLine
	{
        private CutLineType _cut_type;
		private List<CutLinePoint> _cut_lines;

        [XmlAttribute("Type")]
        public CutLineType Type { get => _cut_type; set => _cut_type = value; }

		[XmlArrayItem("Point")]
		[XmlArray("Points")]
		public List<CutLinePoint> Points { get => _cut_lines; set => _cut_lines = value; }

		public CutLine()
		{
			this.Type = CutLineType.ContourFormList;

			this.Points = new List<CutLinePoint>();
		}
	}
}
