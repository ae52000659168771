/*
 * Holds a point with double X and Y coordinates, which XmlSerializer writes as attributes named X
 * and Y.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
#nullable disable

namespace Jalvavel.Pni.Base
{
  [Serializable()]
  [DebuggerDisplay("X={this.X}, Y={this.Y}")]
  public class Point
  {
    private double _X;
    private double _Y;

    [XmlAttribute("X")]
    public double X { get => _X; set => _X = value; }
    [XmlAttribute("Y")]
    public double Y { get => _Y; set => _Y = value; }
  }
}
