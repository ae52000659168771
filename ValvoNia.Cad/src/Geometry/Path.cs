/*
 * Path<T> keeps an ordered list of curves of type T and an open flag, and leaves the geometry work
 * (sorting, orienting, adjusting, closing, arc conversion) to derived 2D and 3D paths.
 * UpdateCurves chains those abstract steps into one cleanup pass. It removes null elements,
 * adjusts, sorts and orients, then adjusts again at growing tolerances, converting arcs when
 * needed. It repeats the sort and adjustment, then tries to close the path. PathSerializer turns a
 * Path3D or Path3DList into UTF-8 XML bytes and back with XmlSerializer, and returns null for null
 * input or when serialization throws.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry
{
	[Serializable()]
	[XmlInclude(typeof(ValvoNia.Cad.Geometry.Geometry3D.Path3D))]
	[XmlInclude(typeof(ValvoNia.Cad.Geometry.Geometry2D.Path2D))]
	public abstract class Path<T> : ICloneable
	{
		public abstract object Clone();

		public abstract void AdjustCurves(double precision = 1.0E-06);

		[XmlElement("Curves", Order = 0)]
		public List<T> Curves { get { return curves; } set { curves = value; } }
		protected List<T> curves;
		[XmlElement("IsOpened", Order = 1)]
		public bool IsOpened { get { return isOpened; } set { isOpened = value; } }
		protected bool isOpened;

		public Path()
		{
			curves = new List<T>();
		}
		public Path(bool isOpened = false)
		{
			curves = new List<T>();
			this.isOpened = isOpened;
		}
		/// <summary>
		/// A List&lt;T&gt; is used as is, so the caller's list becomes the path's list and gets
		/// changed by UpdateCurves; any other sequence is copied into a new list.
		/// </summary>
		public Path(IEnumerable<T> curveList, bool isOpened = false): this(isOpened)
		{
			// A null sequence leaves curves null, and UpdateCurves then does nothing because it
			// checks for null first.
			curves = curveList as List<T> ?? (curveList != null ? new List<T>(curveList) : null);
			UpdateCurves(true);
		}
		public Path(T[] curveList, bool isOpened = false): this(isOpened)
		{
			// The elements are copied into the list made by this(isOpened), and a null array
			// throws at the foreach.
			foreach (T curve in curveList) curves.Add(curve);
			UpdateCurves(true);
		}
		public Path(T curve, bool isOpened = false) : this(isOpened)
		{
			// This constructor does not call UpdateCurves, so the single curve is stored as given.
			curves.Add(curve);
		}

		public abstract bool Sort(double precision = 1.0E-06);

		/// <summary>
		/// Runs a single sort and orientation at the tightest tolerance, with no adjustment and no
		/// fallback to looser tolerances.
		/// </summary>
		public void SortAndOrient()
		{
			Sort(1.0E-06);
			OrderPath(1.0E-06);
		}

		/// <summary>
		/// SuppressAlignments runs only when false is passed; the default true skips it, as do both
		/// constructors that call this method.
		/// </summary>
		public void UpdateCurves(bool suppressAlignments = true)
		{
			if (curves != null && curves.Count > 0)
			{
				RemoveNullElements(1.0E-06);

				AdjustCurves(1.0E-06);
				// The second adjustment at 1e-4 runs only when the path is not closed at 1e-6.
				if (!IsClosed(1.0E-06)) AdjustCurves(0.0001);

				RemoveNullElements(1.0E-06);

				// sorting and orienting curves first
				if (curves.Count > 1)
				{
					// Tolerances rise from 1e-6 to 1.0 and the ladder stops at the first Sort that
					// returns true. For example, if 1e-6 and 1e-4 fail but 0.001 succeeds, no
					// looser value is tried. The result of the final Sort(1.0) is not checked.
					if (!Sort(1.0E-06)) if (!Sort(0.0001))	if (!Sort(0.001)) if (!Sort(0.01)) if (!Sort(0.1)) if (!Sort(0.2)) if (!Sort(0.3)) if (!Sort(0.5)) Sort(1.0);
				}
				// OrderPath runs even when there is a single curve and Sort was skipped.
				OrderPath(1.0E-06);

				// adjusting the previously ordered and oriented curves
				AdjustCurves(1.0E-06);
				// Each looser adjustment runs only while the path is still open at the previous
				// tolerance, so a path that closes at 1e-4 gets no 0.001 adjustment.
				if (!IsClosed(1.0E-06)) AdjustCurves(0.0001);
				if (!IsClosed(0.0001)) AdjustCurves(0.001);
				if (!IsClosed(0.001)) AdjustCurves(0.01);
				if (!IsClosed(0.01)) AdjustCurves(0.1);
				if (!IsClosed(0.1))
				{
					// Past 0.1, arcs are converted with a chordal error of 0.5, and the connection
					// is checked at 0.1, the tolerance that just failed. The curves are then
					// adjusted at 0.5. The same step repeats at 1.0 and 2.0, and 2.0 is the
					// loosest adjustment in the method.
					ConvertArcs(0.5, true, 0.1);
					AdjustCurves(0.5);
					if (!IsClosed(0.5))
					{
						ConvertArcs(1.0, true, 0.5);
						AdjustCurves(1.0);
						if (!IsClosed(1.0))
						{
							ConvertArcs(2.0, true, 1.0);
							AdjustCurves(2.0);
						}
					}
				}

				// sorting and orienting curves second
				if (curves.Count > 1)
				{
					// The second sort and orientation work on the curves as the first adjustment
					// pass left them.
					if (!Sort(1.0E-06)) if (!Sort(0.0001)) if (!Sort(0.001)) if (!Sort(0.01)) if (!Sort(0.1)) if (!Sort(0.2)) if (!Sort(0.3)) if (!Sort(0.5)) Sort(1.0);
				}
				OrderPath(1.0E-06);

				// adjusting the previously ordered and oriented curves
				AdjustCurves(1.0E-06);
				// The second adjustment ladder stops at 0.1 and does no arc conversion.
				if (!IsClosed(1.0E-06)) AdjustCurves(0.0001);
				if (!IsClosed(0.0001)) AdjustCurves(0.001);
				if (!IsClosed(0.001)) AdjustCurves(0.01);
				if (!IsClosed(0.01)) AdjustCurves(0.1);

				RemoveNullElements(1.0E-06);

				// closing the path if needed
				if (curves.Count > 1)
				{
					// Closing uses the same rising tolerances as sorting and stops at the first
					// ClosePath that succeeds.
					if (!ClosePath(1.0E-06)) if (!ClosePath(0.0001)) if (!ClosePath(0.001)) if (!ClosePath(0.01)) if (!ClosePath(0.1)) if (!ClosePath(0.2)) if (!ClosePath(0.3)) if (!ClosePath(0.5)) ClosePath(1.0);
				}

				if (!suppressAlignments)
				{
					SuppressAlignments(1.0E-06);
				}
			}
		}
		public abstract void SuppressAlignments(double precision = 1.0E-06);

		public abstract bool ClosePath(double precision = 1.0E-06);

		public abstract void Orient(bool trigo);

		public abstract void OrderPath(double precision = 1.0E-06);

		public void SwitchOrientation()
		{
			// Orients the path opposite to what IsTrigo reports now.
			if (IsTrigo()) { Orient(false); } else { Orient(true); }
		}

		public abstract T[] ToArray();

		public abstract void Reverse();
		public abstract bool IsTrigo();

		public abstract void Polygonize(double chordalError);
		public abstract void Unpolygonize(double chordalError, PlanarSurface plane = null);

		public abstract void RemoveNullElements(double precision = 1.0E-06);

		public abstract bool IsClosed(double precision = 1.0E-06);
		public abstract bool IsValid(double precision = 1.0E-06);
		public abstract bool IsCircle(double precision = 1.0E-06);

		public abstract void ToCircle(double precision = 1.0E-06);
		public abstract void ConvertArcs(double chordalError = 1E-02, bool checkConnection = true, double precision = 1.0E-06);

		public abstract void UpdateOrigin(Point3D origin = null, double precision = 1.0E-06, bool lowest = false, double minimumLength = 10.0);

		public abstract void GetWithoutMultiArcs(double precision = 1.0E-06);
	}

	public static class PathSerializer
	{
		/// <summary>
		/// Extension method that writes UTF-8 XML with no declaration and no indentation. It
		/// returns null when the path is null or when any exception is thrown.
		/// </summary>
		public static byte[] GetBytesFromPath3D(this Path3D path)
		{
			if (path != null)
			{
				byte[] bytes = null;
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Path3D));
					XmlWriterSettings settings = new XmlWriterSettings { Encoding = System.Text.UTF8Encoding.UTF8, OmitXmlDeclaration = true, Indent = false };
					using (MemoryStream stream = new MemoryStream())
					{
						using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
						{
							serializer.Serialize(xmlWriter, path);
							// Flushing before ToArray makes the writer's buffered output reach the
							// stream, so the bytes hold the whole document.
							xmlWriter.Flush();
							bytes = stream.ToArray();
						}
					}
				}
				catch { }
				return bytes;
			}
			return null;
		}

		/// <summary>
		/// Reads the bytes as UTF-8 text and returns null for null input, for any exception such as
		/// malformed XML, or for a null result.
		/// </summary>
		public static Path3D GetPath3DFromBytes(this byte[] bytes)
		{
			if (bytes != null)
			{
				Path3D path = null;
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Path3D));
					using (MemoryStream stream = new MemoryStream(bytes))
					{
						using (StreamReader reader = new StreamReader(stream, System.Text.UTF8Encoding.UTF8))
						{
							Object result = serializer.Deserialize(reader);
							if (result != null) path = (Path3D)result;
						}
					}
				}
				catch { }
				return path;
			}
			return null;
		}


		/// <summary>
		/// Same steps as GetBytesFromPath3D for a Path3DList, but this is not an extension method.
		/// </summary>
		public static byte[] GetBytesFromPath3DList(Path3DList pathList)
		{
			if (pathList != null)
			{
				byte[] bytes = null;
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Path3DList));
					XmlWriterSettings settings = new XmlWriterSettings { Encoding = System.Text.UTF8Encoding.UTF8, OmitXmlDeclaration = true, Indent = false };
					using (MemoryStream stream = new MemoryStream())
					{
						using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
						{
							serializer.Serialize(xmlWriter, pathList);
							xmlWriter.Flush();
							bytes = stream.ToArray();
						}
					}
				}
				catch { }
				return bytes;
			}
			return null;
		}

		/// <summary>
		/// Same steps as GetPath3DFromBytes for a Path3DList, with null returned on null input or
		/// any exception.
		/// </summary>
		public static Path3DList GetPath3DListFromBytes(byte[] bytes)
		{
			if (bytes != null)
			{
				Path3DList path = null;
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Path3DList));
					using (MemoryStream stream = new MemoryStream(bytes))
					{
						using (StreamReader reader = new StreamReader(stream, System.Text.UTF8Encoding.UTF8))
						{
							Object result = serializer.Deserialize(reader);
							if (result != null) path = (Path3DList)result;
						}
					}
				}
				catch { }
				return path;
			}
			return null;
		}

	}
}
