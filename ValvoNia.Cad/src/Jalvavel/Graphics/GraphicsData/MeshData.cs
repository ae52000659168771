/*
 * Holds a triangle mesh as plain arrays filled from an Eyeshot Mesh: Vertices keeps one [X, Y, Z]
 * array per point and Triangles keeps three vertex indices per face. GetBytes and GetData turn an
 * instance into GZip-compressed BinaryFormatter bytes and back, and the == operator compares two
 * meshes by those bytes, so equality means equal serialized content rather than the same instance.
 * The copy constructor and Clone deep-copy every vertex and triangle array as well as ElementData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("Type={this.type}, NbVertices={this.vertices.Count}, NbTriangles={this.triangles.Count}")]
	public sealed class MeshData : GraphicsData, ICloneable, IEquatable<MeshData>
	{
		#region Attribute(s)

		/// <summary>
		/// When filled by SetValues, each entry has three values, X, Y and Z, kept in the source
		/// mesh's vertex order.
		/// </summary>
		private List<double[]> vertices;

		/// <summary>
		/// Each entry holds three indices into Vertices, so reordering or removing vertices changes
		/// which points the faces use.
		/// </summary>
		private List<int[]> triangles;

		Metadata.ElementData elementData;

		#endregion

		#region Propertie(s)

		public List<double[]> Vertices
		{
			get { return vertices; }
			private set { vertices = value; }
		}

		public List<int[]> Triangles
		{
			get { return triangles; }
			private set { triangles = value; }
		}

		public Metadata.ElementData ElementData
		{
			get { return elementData; }
			set { elementData = value; }
		}

		#endregion

		#region Constructor(s)

		public MeshData() : base()
		{
			type = GraphicsDataType.Mesh;
			elementData = new Jalvavel.Graphics.Metadata.ElementData();
			vertices = new List<double[]>();
			triangles = new List<int[]>();
		}

		public MeshData(devDept.Eyeshot.Entities.Mesh mesh3D) : this()
		{
			SetValues(mesh3D);
		}

		/// <summary>
		/// Chains to base(clone) rather than this(), so any member that is null in the source stays
		/// null in the copy instead of becoming an empty list or fresh ElementData.
		/// </summary>
		public MeshData(MeshData clone) : base(clone)
		{
			if (clone.Vertices != null)
			{
				vertices = new List<double[]>();
				foreach (var vertex in clone.Vertices)
				{
					vertices.Add((double[])vertex.Clone());
				}
			}

			if (clone.Triangles != null)
			{
				triangles = new List<int[]>();
				foreach (var triangle in clone.Triangles)
				{
					triangles.Add((int[])triangle.Clone());
				}
			}

			if (clone.ElementData != null)
			{
				elementData = (Jalvavel.Graphics.Metadata.ElementData)clone.ElementData.Clone();
			}
		}

		#endregion

		#region Method(s)

		/// <summary>
		/// Appends to the existing lists rather than replacing them, and adds nothing for a null
		/// mesh. For example a vertex at (1, 2, 3) becomes {1, 2, 3}, and a face on vertices 0, 4
		/// and 7 becomes {0, 4, 7}.
		/// </summary>
		private void SetValues(devDept.Eyeshot.Entities.Mesh mesh3D)
		{
			if (mesh3D != null)
			{
				for (int i = 0; i < mesh3D.Vertices.Length; i++)
				{
					var p = mesh3D.Vertices[i];
					var v = new double[3];
					v[0] = ((devDept.Geometry.Point2D)p).X;
					v[1] = ((devDept.Geometry.Point2D)p).Y;
					v[2] = p.Z;
					vertices.Add(v);
				}
				for (int i = 0; i < mesh3D.Triangles.Length; i++)
				{
					var ift = mesh3D.Triangles[i];
					var it = new int[3];
					it[0] = ((devDept.Geometry.IndexLine)ift).V1;
					it[1] = ((devDept.Geometry.IndexLine)ift).V2;
					it[2] = ift.V3;
					triangles.Add(it);
				}
			}
		}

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
		private static byte[] GetBytes(MeshData m)
		{
			byte[] binary = null;

			try
			{
				if (m != null)
				{
					using (var ms = new MemoryStream())
					{
						// The GZipStream is disposed before ToArray so its final compressed block
						// is written into ms; MemoryStream.ToArray still returns the bytes after
						// the stream has been closed.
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
		
		private static MeshData ReadData(byte[] binary)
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
							// If the bytes hold a type other than MeshData, this cast throws and
							// the catch below turns it into a null result.
							return (MeshData)m;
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
			return new MeshData(this);
		}

		public bool Equals(MeshData other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			// Returns false for null or for any object that is not a MeshData.
			return other is MeshData && (this == (MeshData)other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region Static method(s)

		/// <summary>
		/// Two nulls are equal and one null is not; otherwise both sides are serialized, and if
		/// either serialization fails the result is whether they are the same instance, else the
		/// two byte arrays are compared with CompareByte.
		/// </summary>
		public static bool operator ==(MeshData left, MeshData right)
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

		public static bool operator !=(MeshData left, MeshData right)
		{
			return !(left == right);
		}

		#endregion
		#endregion
	}
}
