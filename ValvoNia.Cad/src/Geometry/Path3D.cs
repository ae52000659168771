/*
 * Lets a path of 3D curves be saved to and loaded from XML, compares paths curve by curve, and
 * keeps a list of paths with a cached X/Y extent. ReadXml dispatches on each child element's name
 * to an XmlSerializer for the matching curve type, and WriteXml dispatches on each curve's
 * CurveType to the same set of serializers. Equals, the == operator and GetHashCode agree: equal
 * paths hold the same curve types in the same order. Path3DList computes its length, width and
 * origin lazily from its paths' bounding boxes and keeps them until a later recompute replaces
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

using XmlSerializer = System.Xml.Serialization.XmlSerializer;
using XmlSchema = System.Xml.Schema.XmlSchema;
using XmlReader = System.Xml.XmlReader;
using XmlWriter = System.Xml.XmlWriter;
using XmlRoot = System.Xml.Serialization.XmlRootAttribute;
using IXmlSerializable = System.Xml.Serialization.IXmlSerializable;



namespace ValvoNia.Cad.Geometry
{
    namespace Geometry3D
    {
        public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
        {
            #region IXmlSerializable

            /// <summary>
            /// Reads the path and its curves from an XML reader
            /// </summary>
            /// <param name="reader"></param>
            public void ReadXml(XmlReader reader)
            {
                // Accepts any of several spellings of the Path3D element name; on any other node
                // it returns without moving the reader.
                if (!(reader.Name == typeName(path3DLib, path3D)
                    || reader.Name == tn(path3DLib, path3D)
                    || reader.Name == path3DType.xn()
                    || reader.Name == path3DType.Name
                    || reader.Name == typeNameOf<Path3D>(path3DType)
                    || reader.Name == path3DLib + sdot + path3D
                    || reader.Name == path3DLib + dot + path3D
                    || reader.Name == path3DType.fqn()))
                    return;

				if (reader.IsStartElement())
				{
					// An empty element has no curves, so the reader is moved past it and the path
					// is left as it was.
					if (reader.IsEmptyElement) { reader.Read(); return; }

					string bs = reader.GetAttribute("isOpened");

					// A missing or unparsable attribute leaves isOpened at its current value.
					if (!string.IsNullOrEmpty(bs))
                    {
						bool b = false;
						if (bool.TryParse(bs, out b)) isOpened = b;
					}

					// Steps from the path's start tag to its first child node.
					reader.Read();

                    // The type names are the element names the loop matches, so a curve element is
                    // recognised only if its name equals its class name.
                    string lineName = typeOf<Line3D>().Name;
                    string segmentName = typeOf<Segment3D>().Name;
                    string arcName = typeOf<Arc3D>().Name;
                    string circleName = typeOf<Circle3D>().Name;
                    string rectangleName = typeOf<Rectangle3D>().Name;
                    string triangleName = typeOf<Triangle3D>().Name;
                    string ellipseName = typeOf<Ellipse3D>().Name;
                    string ellipArcName = typeOf<EllipticalArc3D>().Name;
                    string splineName = typeOf<Spline3D>().Name;

					// Runs until it meets a node with the path's own name, which is normally the
					// closing tag, or the end of input.
					while (true)
                    {
                        if (reader.Name == typeName(path3DLib, path3D)
                            || reader.Name == tn(path3DLib, path3D)
                            || reader.Name == path3DType.xn()
                            || reader.Name == path3DType.Name
                            || reader.Name == typeNameOf<Path3D>(path3DType)
                            || reader.Name == path3DLib + sdot + path3D
                            || reader.Name == path3DLib + dot + path3D
                            || reader.Name == path3DType.fqn()
                            || reader.EOF)
                        {
                            // Consumes the closing node so the caller's reader sits just after
                            // this path.
                            reader.Read();
                            break;
                        }

					    // Each known curve is deserialized by a serializer built for its concrete
					    // type, which consumes the whole element, and is appended to the existing
					    // curves.
					    if (reader.IsStartElement())
					    {
                            if (reader.Name == lineName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Line3D));
							    Line3D item = (Line3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == segmentName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Segment3D));
							    Segment3D item = (Segment3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == arcName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Arc3D));
							    Arc3D item = (Arc3D)serializer.Deserialize(reader);
							    // Arcs and circles refresh their plane's equation and coordinate
							    // system after loading, since deserialization sets the plane's
							    // stored fields but does not run these updates.
							    item.Plane.UpdateEquation();
							    item.Plane.UpdateCS();
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == circleName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Circle3D));
							    Circle3D item = (Circle3D)serializer.Deserialize(reader);
							    item.Plane.UpdateEquation();
							    item.Plane.UpdateCS();
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == rectangleName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Rectangle3D));
							    Rectangle3D item = (Rectangle3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == triangleName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Triangle3D));
							    Triangle3D item = (Triangle3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == ellipseName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Ellipse3D));
							    Ellipse3D item = (Ellipse3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == ellipArcName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(EllipticalArc3D));
							    EllipticalArc3D item = (EllipticalArc3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else if (reader.Name == splineName)
						    {
							    XmlSerializer serializer = new XmlSerializer(typeof(Spline3D));
							    Spline3D item = (Spline3D)serializer.Deserialize(reader);
							    curves.Add((ICurve3D)item);
						    }
						    else
							    reader.Read();
                        }
					    else
						    reader.Read();
					}
				}
			}
			/// <summary>
			/// Writes the path and its curves to an XML writer
			/// </summary>
			/// <param name="writer"></param>
			public void WriteXml(XmlWriter writer)
			{
				// Written as an attribute of the current element, so it comes before any child
				// elements, matching where ReadXml looks for it.
				writer.WriteAttributeString("isOpened", isOpened.ToString());

				CurveType ct;

				foreach (ICurve3D cv in curves)
				{
					// The CurveType picks the serializer, and the following type test skips a
					// curve whose runtime class is not the one that CurveType names.
					switch (ct = cv.CurveType)
					{
						case CurveType.Line:
						{
							if (!(cv is Line3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Line3D));
							serializer.Serialize(writer, (Line3D)cv);
						}
						continue;

						case CurveType.Segment:
						{
							if (!(cv is Segment3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Segment3D));
							serializer.Serialize(writer, (Segment3D)cv);
						}
						continue;
						case CurveType.Arc:
						{
							if (!(cv is Arc3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Arc3D));
							serializer.Serialize(writer, (Arc3D)cv);
						}
						continue;

						case CurveType.Circle:
						{
							if (!(cv is Circle3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Circle3D));
							serializer.Serialize(writer, (Circle3D)cv);
						}
						continue;

						case CurveType.Rectangle:
						{
							if (!(cv is Rectangle3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Rectangle3D));
							serializer.Serialize(writer, (Rectangle3D)cv);
						}
						continue;
						case CurveType.Triangle:
						{
							if (!(cv is Triangle3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Triangle3D));
							serializer.Serialize(writer, (Triangle3D)cv);
						}
						continue;
						case CurveType.Ellipse:
						{
							if (!(cv is Ellipse3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Ellipse3D));
							serializer.Serialize(writer, (Ellipse3D)cv);
						}
						continue;

						case CurveType.EllipticalArc:
						{
							if (!(cv is EllipticalArc3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(EllipticalArc3D));
							serializer.Serialize(writer, (EllipticalArc3D)cv);
						}
						continue;

						case CurveType.Spline:
						{
							if (!(cv is Spline3D)) continue;
							XmlSerializer serializer = new XmlSerializer(typeof(Spline3D));
							serializer.Serialize(writer, (Spline3D)cv);
						}
						continue;

						// Nested paths are not written; any CurveType not listed also falls
						// through and writes nothing.
						case CurveType.Path:
						continue;
					}
				}
			}

			#endregion


			#region IEquatable

			public bool Equals(Path3D other)
			{
				// Delegates to the == operator so both equality paths give the same answer.
				return this == other;
			}
			#endregion

			#region overrides

			public override bool Equals(object other)
			{
				// A non-Path3D argument, including null, is never equal.
				return other is Path3D && this == (Path3D)other;
			}

			public override int GetHashCode()
			{
				// Built from the curve types in order, which == requires to match.
				int h = 17;
				// Each step mixes one curve type into the hash; for two curves A then B the result
				// is (17·31 + hash(A))·31 + hash(B), wrapping on overflow.
				if (Curves != null)
					foreach (ICurve3D c in Curves) h = unchecked(h * 31 + c.CurveType.GetHashCode());
				return h;
			}

			#endregion


			#region operators

			public static bool operator ==(Path3D left, Path3D right)
			{
				// Two null paths are equal, and a null path never equals a non-null one.
				if ((object)left == null && (object)right == null) return true;
				if ((object)left == null) return false;
				if ((object)right == null) return false;

				// Null curve lists are treated like the null checks above; two empty lists are
				// equal.
				if (left.Curves == null && right.Curves == null) return true;
				if (left.Curves == null && right.Curves != null) return false;
				if (left.Curves != null && right.Curves == null) return false;

				if (left.Curves.Count == 0 && right.Curves.Count == 0) return true;

				// Curves are compared pairwise by index, so the same curves in a different order
				// make the paths unequal.
				if (left.Curves.Count != right.Curves.Count) return false;

				for (int i = 0; i < left.Curves.Count; i++)
				{
					ICurve3D c = left.Curves[i], cr = right.Curves[i];

					// Only segments, arcs and circles have their geometry compared; for other
					// curve types a matching CurveType at that index is enough.
					if (c.CurveType != cr.CurveType) return false;

					switch (c.CurveType)
					{
						case CurveType.Segment:
						{
							if ((Segment3D)c != (Segment3D)cr) return false;
						}
						break;

						case CurveType.Arc:
						{
							// Arcs are compared through their Circle3D conversion with the
							// Circle3D equality operator.
							if ((Circle3D)((Arc3D)c) != (Circle3D)((Arc3D)cr)) return false;
						}
						break;

						case CurveType.Circle:
						{
							if ((Circle3D)c != (Circle3D)cr) return false;
						}
						break;
					}
				}
				return true;
			}

			public static bool operator !=(Path3D left, Path3D right)
			{
				return !(left == right);
			}

			#endregion
		}
	}

	namespace Geometry3D
	{
		/// <summary>
		/// The cached extent is not refreshed when paths are added or removed; it changes only when
		/// UpdateBoundingBox runs.
		/// </summary>
		public class Path3DList : List<Path3D>
		{
			#region properties

			/// <summary>
			/// A value below 0.0001 counts as not yet computed, so a list whose extent stays zero
			/// recomputes on every read.
			/// </summary>
			public double Length { get { if (Math.Abs(length) < 0.0001) UpdateBoundingBox(); return length; } }
			public double Width { get { if (Math.Abs(width) < 0.0001) UpdateBoundingBox(); return width; } }
			/// <summary>
			/// A coordinate of double.MaxValue is the marker that no origin has been found yet.
			/// </summary>
			public Point3D Origin { get { if (origin.X == double.MaxValue || origin.Y == double.MaxValue) UpdateBoundingBox(); return origin; } }

			#endregion

			double length, width;
			Point3D origin;

			public Path3DList()
			{
				length = 0.0;
				width = 0.0;
				// Starts the origin at the not-yet-computed marker tested by the Origin getter.
				origin = new Point3D(double.MaxValue, double.MaxValue);

			}

			/// <summary>
			/// Takes the union of every path's bounding box in X and Y only; Z is ignored.
			/// </summary>
			public void UpdateBoundingBox()
			{
				double	l, w;

				Point3D	pMin = new Point3D(double.MaxValue, double.MaxValue),
						pMax = new Point3D(double.MinValue, double.MinValue);

				// For boxes (0,0)-(10,5) and (20,-2)-(30,3) this ends with pMin (0,-2) and pMax
				// (30,5), giving length 30, width 7 and origin (0,-2).
				foreach (Path3D cont in this)
				{
					#region X and Y

					BoundingBox3D bb = cont.BoundingBox;

					if (bb.Min.X < pMin.X) pMin.X = bb.Min.X;
					if (bb.Min.Y < pMin.Y) pMin.Y = bb.Min.Y;

					if (bb.Max.X > pMax.X) pMax.X = bb.Max.X;
					if (bb.Max.Y > pMax.Y) pMax.Y = bb.Max.Y;

					#endregion
				}
				// Fails only when the list is empty or no box changed the starting bounds, and
				// then the cached values stay as they were.
				if(pMin.X < double.MaxValue && pMin.Y < double.MaxValue && pMax.X > double.MinValue && pMax.Y > double.MinValue)
                {
					l = pMax.X - pMin.X;
					w = pMax.Y - pMin.Y;

					// A union that is flat in X or Y, such as a single horizontal segment, leaves
					// all three cached values unchanged.
					if (l > 0.0 && w > 0.0)
					{
						length = l;
						width = w;

						origin = pMin;
					}
				}
			}
		}

	}
}
