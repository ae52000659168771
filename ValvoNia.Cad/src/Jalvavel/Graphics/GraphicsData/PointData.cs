/*
 * Wraps a single Point3D as graphics data, starting at the origin. It serializes itself to
 * GZip-compressed BinaryFormatter bytes through GetBytes, reads them back through GetData, and
 * defines == by comparing those bytes, so two distinct instances whose serialized bytes match
 * compare equal.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("Type={this.type}, Points={this.point}")]
	public sealed class PointData : GraphicsData, ICloneable, IEquatable<PointData>
	{
		#region Attribute(s)

		private ValvoNia.Cad.Geometry.Geometry3D.Point3D point;
			
		#endregion

		#region Propertie(s)

		public ValvoNia.Cad.Geometry.Geometry3D.Point3D Point
		{
			get { return point; }
			private set { point = value; }
		}

		#endregion

		#region Constructor(s)

		public PointData() : base()
		{
			type = GraphicsDataType.Point;
			point = Point3D.Origin;
		}

		/// <summary>
		/// Stores the given reference without cloning it, unlike the copy constructor, which clones
		/// the source's point.
		/// </summary>
		public PointData(Point3D point) : this()
		{
			this.point = point;
		}

		/// <summary>
		/// Chains to base(clone), not this(), so if the source's Point is null the copy's point
		/// stays null instead of being set to the origin.
		/// </summary>
		public PointData(PointData clone) : base(clone)
		{
			if (clone.Point != null)
			{
				point = (Point3D)clone.Point.Clone();
			}
		}

		#endregion

		#region Method(s)

		protected internal override byte[] GetBytes()
		{
			return GetBytes(this);
		}

		protected internal override GraphicsData GetData(byte[] binary)
		{
			return ReadData(binary);
		}

		#region Static method(s)

		/// <summary>
		/// Convert a GraphicsData object into an array of bytes
		/// </summary>
		/// <param name="m">The graphics data to serialize</param>
		/// <returns>The serialized version of the graphics data object as an array of bytes</returns>
		private static byte[] GetBytes(PointData m)
		{
			byte[] binary = null;

			try
			{
				if (m != null)
				{
					using (var ms = new MemoryStream())
					{
						// Disposing the GZipStream first flushes the last compressed block into ms
						// before ToArray copies the bytes out.
						using (var zip = new GZipStream(ms, CompressionMode.Compress))
						{
							var bf = new BinaryFormatter();
							bf.Serialize(zip, m);
						}

						binary = ms.ToArray();
					}
				}
			}
			catch { }

			return binary;
		}

		/// <summary>
		/// Returns null for null input, for bytes that cannot be read, or for bytes holding a type
		/// other than PointData, since the failed cast is also inside the try.
		/// </summary>
		private static PointData ReadData(byte[] binary)
		{
			object m = null;

			try
			{
				if (binary != null)
				{
					using (var ms = new MemoryStream(binary))
					{
						using (var zip = new GZipStream(ms, CompressionMode.Decompress))
						{
							BinaryFormatter bformatter = new BinaryFormatter();
							bformatter.Binder = new GraphicDataDeserializationBinder();
							m = bformatter.Deserialize(zip);
						}
					}

					if (m != null)
					{
						return (PointData)m;
					}
				}
			}
			catch { }

			return null;
		}
				
		#endregion
		#endregion

		#region Implements
		public override object Clone()
		{
			return new PointData(this);
		}

		public bool Equals(PointData other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			return other is PointData && (this == (PointData)other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region Static method(s)

		/// <summary>
		/// Both null gives true and one null gives false; otherwise the serialized bytes are
		/// compared with CompareByte, and if either side fails to serialize, the result is
		/// ReferenceEquals.
		/// </summary>
		public static bool operator ==(PointData left, PointData right)
		{
			if (((object)left == null) && ((object)right == null))
			{
				return true;
			}

			if ((object)left == null)
			{
				return false;
			}

			if ((object)right == null)
			{
				return false;
			}

			byte[] leftByte = left.GetBytes();
			byte[] rightByte = right.GetBytes();

			if (leftByte == null || rightByte == null)
			{
				return ReferenceEquals(left, right);
			}

			return ValvoNia.Base.Tools.CompareFunctions.CompareByte(leftByte, rightByte);
		}

		public static bool operator !=(PointData left, PointData right)
		{
			return !(left == right);
		}

		#endregion
		#endregion
	}
}
