/*
 * Pairs one PrimitiveSolid with its ElementData as serializable graphics data. GetBytes and
 * GetData convert it to and from GZip-compressed BinaryFormatter bytes, and == compares two
 * instances by those bytes, so the solid and its element data must both serialize to the same
 * bytes for equality. The copy constructor clones both members.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("Type={this.type}, PrimitiveType={if(this.solid != null) ? this.solid.GetType() : String.Empty}")]
	public sealed class SolidData : GraphicsData, ICloneable, IEquatable<SolidData>
	{
		#region Attribute(s)

		private Jalvavel.Graphics.Solids.PrimitiveSolid solid;
		Metadata.ElementData elementData;
		#endregion

		#region Propertie(s)

		public Jalvavel.Graphics.Solids.PrimitiveSolid Solid
		{
			get { return solid; }
			set { solid = value; }
		}

		public Metadata.ElementData ElementData
		{
			get { return elementData; }
			set { elementData = value; }
		}
		#endregion

		#region Constructor(s)

		/// <summary>
		/// Starts with fresh ElementData but no solid; Solid stays null until it is set through the
		/// property.
		/// </summary>
		public SolidData() : base()
		{
			type = GraphicsDataType.Solid;
			elementData = new Jalvavel.Graphics.Metadata.ElementData();
			solid = null;
		}

		/// <summary>
		/// Members that are null in the source stay null in the copy, since base(clone) is called
		/// instead of this().
		/// </summary>
		public SolidData(SolidData clone) : base(clone)
		{
			if (clone.ElementData != null)
			{
				elementData = (Jalvavel.Graphics.Metadata.ElementData)clone.ElementData.Clone();
			}

			if (clone.Solid != null)
			{
				solid = (Jalvavel.Graphics.Solids.PrimitiveSolid)clone.Solid.Clone();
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
		private static byte[] GetBytes(SolidData m)
		{
			byte[] binary = null;

			try
			{
				if (m != null)
				{
					using (var ms = new MemoryStream())
					{
						// Disposing the GZipStream first writes its final compressed block into
						// ms, and only then does ToArray capture the complete payload.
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
		/// The cast runs after both streams are closed but still inside the try, so a payload of
		/// another type yields null.
		/// </summary>
		private static SolidData ReadData(byte[] binary)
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
						return (SolidData)m;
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
			return new SolidData(this);
		}

		public bool Equals(SolidData other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			return other is SolidData && (this == (SolidData)other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region Static method(s)

		/// <summary>
		/// Both null gives true and one null gives false; otherwise each side is serialized and the
		/// bytes are compared with CompareByte, with ReferenceEquals used when either serialization
		/// returns null.
		/// </summary>
		public static bool operator ==(SolidData left, SolidData right)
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

		public static bool operator !=(SolidData left, SolidData right)
		{
			return !(left == right);
		}

		#endregion
		#endregion
	}
}
