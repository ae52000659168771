using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Solid made by sweeping a face along a rail path, with an optional plane for the sweep.
    /// </summary>
    public class SweptFace : BaseSolid, System.ICloneable
    {
        #region Private Members
        private Face3D face3d;
        private Path3D path3d;
        private PlanarSurface plane;
        #endregion

        #region Public Properties
        public Face3D Face { get { return face3d; } set { face3d = value; } }
        public Path3D Rail { get { return path3d; } set { path3d = value; } }
        public PlanarSurface Plane { get { return plane; } set { plane = value; } }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Face, rail and plane start as empty objects rather than null, so a default instance can
        /// be read without null checks.
        /// </summary>
        public SweptFace() : base()
        {
            model3DType = Model3DType.SweptFace;
            face3d = new Face3D();
            path3d = new Path3D();
            plane = new PlanarSurface();
        }

        public SweptFace(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            model3DType = Model3DType.SweptFace;
            face3d = new Face3D();
            path3d = new Path3D();
            plane = new PlanarSurface();
        }

        /// <summary>
        /// Construye un sólido de tipo 'SweptFace' en la cordenada de origen constituido por la 'Face' con 
        /// sección con eje de simetría según eje de coordenas Z, desplazada en sentido del eje de simetría.
        /// </summary>
        /// <param name="face"></param>
        /// <param name="rail"></param>
        /// <param name="plane"></param>
        public SweptFace(Face3D face, Path3D rail, PlanarSurface plane = null) : this()
        {
            // The face and rail are stored by reference, not copied, so later changes by the
            // caller show through.
            face3d = face;
            path3d = rail;
            this.plane = plane;
            // With no plane given, the rail's own plane is used when the rail is planar; a
            // non-planar rail leaves Plane null, replacing the empty plane set by this(). The out
            // argument reuses the parameter, so plane here is the rail's plane, not the field.
            if (this.plane == null) { if (path3d.IsPlanar(out plane)) this.plane = plane; }
        }
        /// <summary>
        /// Construye un sólido de tipo 'SweptFace' idéntico al sólido de tipo 'SweptFace' que actua con parámetro de entrada.
        /// Constructor de copia
        /// </summary>
        /// <param name="model"></param>
        public SweptFace(SweptFace model) : base(model)
        {
            if (model != null)
            {
                // A null part in the source keeps the empty default created by base construction
                // only if the base sets it; otherwise the field stays null.
                if (model.Face != null) face3d = (Face3D)model.Face.Clone();
                if (model.Rail != null) path3d = (Path3D)model.Rail.Clone();
                if (model.Plane != null) plane = (PlanarSurface)model.Plane.Clone();
            }
        }
        #endregion

        #region ICloneable implementations
        /// <summary>
        /// Clona la presente instancia de la clase.
        /// </summary>
        /// <returns></returns>
        public override object Clone() { return new SweptFace(this); }
        #endregion
    }

    /// <summary>
    /// Boundary solid of vertex, edge and face lists; XML order is fixed as vertices, edges, faces.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("BRep")]
    public class BRep : Model3D, System.ICloneable
    {
        #region Private Members
        private List<Point3D> vertices;
        private List<Edge> edges;
        private List<Face> faces;
        #endregion

        #region Public Properties
        [XmlElement("Vertices", Order = 0)]
        public List<Point3D> Vertices { get { return vertices; } set { vertices = value; } }

        [XmlElement("Edges", Order = 1)]
        public List<Edge> Edges { get { return edges; } set { edges = value; } }

        [XmlElement("Faces", Order = 2)]
        public List<Face> Faces { get { return faces; } set { faces = value; } }

        /// <summary>
        /// Runs a full GetErrors pass on every read, so the cost grows with the number of edges and
        /// faces.
        /// </summary>
        public bool IsValid { get { return GetErrors().Count == 0; } }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Construye un nuevo Brep vacío
        /// </summary>
        public BRep() : base()
        {
            model3DType = Geometry.Model3DType.Brep;
            vertices = new List<Point3D>();
            edges = new List<Edge>();
            faces = new List<Face>();
        }

        /// <summary>
        /// This overload does not go through this(), so it sets the model type and the three empty
        /// lists itself.
        /// </summary>
        public BRep(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            model3DType = Geometry.Model3DType.Brep;
            vertices = new List<Point3D>();
            edges = new List<Edge>();
            faces = new List<Face>();
        }

        /// <summary>
        /// Construye un nuevo Brep con las primitivas de los parámetros de entrada
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="edges"></param>
        /// <param name="faces"></param>
        public BRep(List<Point3D> vertices, List<Edge> edges, List<Face> faces) : this()
        {
            // The given lists are kept as they are, not copied; a null argument replaces the empty
            // list from this().
            this.vertices = vertices;
            this.edges = edges;
            this.faces = faces;
        }

        /// <summary>
        /// Construye un nuevo Brep como una copia del Brep proporcionado
        /// </summary>
        /// <param name="brep"></param>
        public BRep(BRep brep) : this()
        {
            // A null list in the source keeps the empty list made by this(), so a copy never has
            // null lists.
            if (brep != null)
            {
                if (brep.Vertices != null)
                {
                    vertices = new List<Point3D>();
                    foreach (Point3D vertex in brep.Vertices) { vertices.Add((Point3D)vertex.Clone()); }
                }

                if (brep.Edges != null)
                {
                    edges = new List<Edge>();
                    foreach (Edge edge in brep.Edges) { edges.Add((Edge)edge.Clone()); }
                }

                if (brep.Faces != null)
                {
                    faces = new List<Face>();
                    foreach (Face face in brep.Faces) { faces.Add((Face)face.Clone()); }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reconstruye los enlaces internos entre las superficies y los contornos en respuesta a cambios directos en la topología. 
        /// Esto mejora la validez del objeto.
        /// </summary>
        public void Rebuild()
        {
            // Every edge and face, and every loop and oriented edge inside each face, is pointed
            // back at this instance; call after adding or moving parts or after deserialisation.
            // Throws if any list or InternalLoops is null.
            foreach (Edge edge in edges) { edge.BRep = this; }

            foreach (Face face in faces)
            {
                face.BRep = this;
                // A face may have no external loop; its internal loops are still relinked.
                if (face.ExternalLoop != null)
                {
                    face.ExternalLoop.BRep = this;
                    foreach (OrientedEdge edge in face.ExternalLoop.OrientedEdges) { edge.BRep = this; }
                }

                foreach (Loop loop in face.InternalLoops)
                {
                    loop.BRep = this;
                    foreach (OrientedEdge edge in loop.OrientedEdges) { edge.BRep = this; }
                }
            }
        }

        /// <summary>
        /// Recupera una lista con los mensajes de error con que quedan registrados los errores encontrados 
        /// en la evaluación de la instancia actual de la clase.
        /// </summary>
        /// <returns></returns>
        public List<string> GetErrors()
        {
            List<string> logMsg = new List<string>();

            // A null list and an empty list give the same message; edge and face checks add the
            // part's own messages only when the list has items.
            if (vertices == null || vertices.Count == 0) { logMsg.Add("- Vértices de la geometría sin definir"); }

            if (edges == null || edges.Count == 0) { logMsg.Add("- Curvas de la geometría sin definir"); }
            else { logMsg.AddRange(edges.SelectMany(ed => ed.GetErrors())); }

            if (faces == null || faces.Count == 0) { logMsg.Add("- Caras de la geometría sin definir"); }
            else { logMsg.AddRange(faces.SelectMany(f => f.GetErrors())); }

            return logMsg;
        }

        /// <summary>
        /// Clona la presente instancia de la clase.
        /// </summary>
        /// <returns></returns>
        public override object Clone() { return new BRep(this); }
    }
}
