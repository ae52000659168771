/*
 * Triangle mesh entity that holds a vertex list and triangles indexing into it, and is serialized
 * as two flat arrays. The buffer properties flatten vertices and triangles into x,y,z and index
 * triples on write and rebuild them on read, while the list properties are kept out of JSON.
 * CreateFromEyeshotIFace copies vertices and triangles from an Eyeshot mesh, tessellating other
 * faces first, and the AddTriangle overloads build a mesh by hand, either from checked indices or
 * from points.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.GXF.Section.Data
{
    internal class Mesh : Entity
    {
		private List<GxfPoint> vertices;
		private List<Triangle> triangles;

		/// <summary>
		/// Order 1 and 2 write the vertices before the triangles, and both before the attributes.
		/// </summary>
		[JsonProperty(Order = 1)]
		public double[] VerticesBuffer
		{
			get
			{
				List<double> result = new List<double>();
				foreach (GxfPoint gxfPoint in this.vertices)
				{
					result.Add(gxfPoint.X);
					result.Add(gxfPoint.Y);
					result.Add(gxfPoint.Z);
				}

				return result.ToArray();
			}
			// The setter appends to the existing vertices rather than replacing them. The array
			// length must be a multiple of three, or reading past the end throws. For example,
			// [1,2,3,4,5,6] yields the points (1,2,3) and (4,5,6).
			set
			{
				GxfPoint temp = new GxfPoint();
				for (int i = 0; i < value.Length; i += 3)
				{
					temp = new GxfPoint(value[i], value[i + 1], value[i + 2]);
					vertices.Add(temp);
				}
			}
		}
		[JsonProperty(Order = 2)]
		public int[] TrianglesBuffer
		{
			get
			{
				List<int> result = new List<int>();
				foreach (Triangle triangle in this.triangles)
				{
					result.Add(triangle.V1);
					result.Add(triangle.V2);
					result.Add(triangle.V3);
				}

				return result.ToArray();
			}
			// Triples are appended as index triangles without checking them against Vertices,
			// unlike AddTriangle.
			set
			{
				Triangle temp = new Triangle();
				for (int i = 0; i < value.Length; i += 3)
				{
					temp = new Triangle(value[i], value[i + 1], value[i + 2]);
					triangles.Add(temp);
				}
			}
		}
		[JsonIgnore]
		public List<GxfPoint> Vertices { get => vertices; set => vertices = value; }
		[JsonIgnore]
		public List<Triangle> Triangles { get => triangles; set => triangles = value; }


		public Mesh()
			: base()
		{
			this.entityType = EntityType.Mesh;

			this.vertices = new List<GxfPoint>();
			this.triangles = new List<Triangle>();
		}
		public void AddTriangle(int p1, int p2, int p3)
		{
			if (this.triangles == null) return;
			if (this.vertices == null) return;
			// A triangle with any index outside 0 to Vertices.Count minus one is dropped silently.
			if (p1 > -1 && p2 > -1 && p3 > -1 && p1 < this.vertices.Count && p2 < this.vertices.Count && p3 < this.vertices.Count)
			{
				this.triangles.Add(new Triangle(p1, p2, p3));
			}
		}
		public void AddTriangle(GxfPoint p1, GxfPoint p2, GxfPoint p3)
		{
			if (this.triangles == null) return;
			if (this.vertices == null) return;
			// Points already in the list, by the list's equality check, are reused, so shared
			// corners get one index. Each lookup scans the list, so a call is linear in the vertex
			// count. All three indices are then valid, so the index overload always accepts them.
			if (!this.vertices.Contains(p1)) this.vertices.Add(p1);
			if (!this.vertices.Contains(p2)) this.vertices.Add(p2);
			if (!this.vertices.Contains(p3)) this.vertices.Add(p3);
			int v1 = this.vertices.IndexOf(p1);
			int v2 = this.vertices.IndexOf(p2);
			int v3 = this.vertices.IndexOf(p3);
			this.AddTriangle(v1, v2, v3);
		}

		public static List<Mesh> CreateFromEyeshotIFace(IFace iface)
		{
			List<Mesh> result = new List<Mesh>();
			// A null face gives an empty list, whereas any exception inside the try gives null.
			if (iface == null) return result;
			try
			{
				List<devDept.Eyeshot.Entities.Mesh> meshes = new List<devDept.Eyeshot.Entities.Mesh>();

				// Eyeshot meshes are used as they are; other faces are tessellated with
				// ConvertToMesh first.
				if (iface is devDept.Eyeshot.Entities.Mesh) meshes.Add(iface as devDept.Eyeshot.Entities.Mesh);
				else meshes.Add(iface.ConvertToMesh(0, 0, devDept.Eyeshot.Entities.Mesh.natureType.SmoothPlusMesh, true));

				foreach (devDept.Eyeshot.Entities.Mesh entity in meshes)
				{
					Mesh mesh = new Mesh();

					//Try to get tessellated values from the mesh entity
					if (entity != null)
					{

						Point3D[] vertices = entity.Vertices;

						GxfPoint tempGxfPoint = new GxfPoint();

						int i = 0;
						foreach (Point3D vertexP3D in vertices)
						{
							if (vertexP3D != null)
							{
								tempGxfPoint = new GxfPoint(vertexP3D.X, vertexP3D.Y, vertexP3D.Z);
								mesh.Vertices.Add(tempGxfPoint);
							}
							i++;
						}

						IndexTriangle[] triangles = entity.Triangles;
						i = 0;
						foreach (IndexTriangle tg in triangles)
						{
							// Indices are copied straight from Eyeshot, without the range check
							// done by AddTriangle.
							mesh.Triangles.Add(new Triangle(tg.V1, tg.V2, tg.V3));
							i++;
						}
					}
					// The colour is taken from the Eyeshot mesh being copied, not from the face
					// passed in.
					mesh.AddGraphicMetadata(entity);
					result.Add(mesh);
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}
	}
}
