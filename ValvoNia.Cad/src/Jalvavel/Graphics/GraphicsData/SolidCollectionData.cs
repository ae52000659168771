/*
 * Holds a list of SolidData items and exposes their PrimitiveSolid objects through SolidList. The
 * whole collection is serialized as one GZip-compressed BinaryFormatter payload by GetBytes and
 * read back by GetData. The == operator compares two collections by those bytes, so item order
 * matters as well as content. Copying clones each SolidData in turn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("Type={this.type}, NbSolids={this.solids.Count}")]
	public sealed class SolidCollectionData : GraphicsData, ICloneable, IEquatable<SolidCollectionData>
	{
		#region Attribute(s)

		private List<SolidData> solids;

		#endregion

		#region Propertie(s)

		public List<SolidData> Solids
		{
			get { return solids; }
			private set { solids = value; }
		}
		
		/// <summary>
		/// Builds a new list on every call that holds the same PrimitiveSolid references, not
		/// copies, in the order of Solids; an item whose Solid is null gives a null entry, and a
		/// null Solids list gives null.
		/// </summary>
		public List<Graphics.Solids.PrimitiveSolid> SolidList
		{
			get 
			{
				if (solids != null)
				{
					var slist = new List<Graphics.Solids.PrimitiveSolid>();
					foreach (var d in solids)
					{
						slist.Add(d.Solid);
					}
					return slist;
				}
				return null;
			}
		}

		#endregion

		#region Constructor(s)
		public SolidCollectionData()
		{
			type = GraphicsDataType.SolidCollection;
			solids = new List<SolidData>();
		}

		/// <summary>
		/// If the source's list is null, solids stays null here because the default constructor is
		/// not run.
		/// </summary>
		public SolidCollectionData(SolidCollectionData clone) : base(clone)
		{
			if (clone.Solids != null)
			{
				solids = new List<SolidData>();
				foreach (var s in clone.Solids)
				{
					solids.Add((SolidData)s.Clone());
				}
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
		private static byte[] GetBytes(SolidCollectionData m)
		{
			byte[] binary = null;

			try
			{
				if (m != null)
				{
					using (var ms = new MemoryStream())
					{
						// The compressor must be disposed before ms.ToArray, or the last
						// compressed block would be missing from the returned bytes.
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
		
		private static SolidCollectionData ReadData(byte[] binary)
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
							// The binder decides which type each serialized type name is mapped to
							// while reading.
							bformatter.Binder = new GraphicDataDeserializationBinder();
							m = bformatter.Deserialize(zip);
						}

						if (m != null)
						{
							// A payload of another type makes this cast throw, and the catch turns
							// that into a null result.
							return (SolidCollectionData)m;
						}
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
			return new SolidCollectionData(this);
		}

		public bool Equals(SolidCollectionData other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			return other is SolidCollectionData && (this == (SolidCollectionData)other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region Static method(s)

		/// <summary>
		/// Both null gives true and one null gives false; otherwise the two collections are
		/// serialized and the bytes are compared with CompareByte, falling back to ReferenceEquals
		/// when either serialization returns null.
		/// </summary>
		public static bool operator ==(SolidCollectionData left, SolidCollectionData right)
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

		public static bool operator !=(SolidCollectionData left, SolidCollectionData right)
		{
			return !(left == right);
		}

		#endregion
		#endregion
	}
}
