/*
 * Serializes the materials and entities of an Eyeshot Design control into an XML document with
 * root spGraphics and saves it to the file name given at construction, which is the only state the
 * class holds. SaveViewport writes every material first, then passes each entity to the
 * one-argument WriteEntity, which picks a writer by the entity's exact runtime type name. Each
 * writer builds its type-specific child elements and then calls the two-argument WriteEntity to
 * append the shared colour, material and visibility fields. The remaining WriteEntity overloads
 * turn geometry values (points, intervals and arrays of vertices, triangles, cycles, faces and
 * edge data) into named elements, so overload resolution on the argument type decides the XML
 * shape.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using Line = devDept.Eyeshot.Entities.Line;
using Arc = devDept.Eyeshot.Entities.Arc;
using Circle = devDept.Eyeshot.Entities.Circle;
using LinearDim = devDept.Eyeshot.Entities.LinearDim;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Interval = devDept.Geometry.Interval;
using Plane = devDept.Geometry.Plane;
using System.Drawing;

namespace ElnoRa.Graphics
{
    public class GraphicWriter
    {
        /// <summary>
        /// The dump names that the viewports hand to the writer (PartPreviewViewportExtrudedStep3D); no part gives their values:
        /// each is its own name, as the other callers pass a plain name ("EyeshotViewport", "viewport").
        /// </summary>
        public static class DumpFolderNames
        {
            public const string Modeler = "Modeler";
        }

        /// <summary>
        /// Set only in the constructor and checked for null only when SaveViewport runs, so one
        /// instance always writes to the same path.
        /// </summary>
        private string _fileName;

        public GraphicWriter(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Order of work: validate the path, skip viewports with no entities, build materials then
        /// entities under one root, then save; the file is written only after the whole tree is
        /// built.
        /// </summary>
        public void SaveViewport(devDept.Eyeshot.Control.Design v)
        {
            XElement root;
            XElement xMaterials;
            XElement xEntities;

            // A null name throws; because the name is concatenated, the message then contains only
            // the prefix text.
            if (_fileName == null)
                throw new ApplicationException("Nome del file non valido:" + _fileName);

            // An empty or null entity collection returns without touching the file, so any
            // existing file at the path is left as it was.
            if (v.Entities == null || v.Entities.Count <= 0)
                return;

            XDocument xDocument = new XDocument();
            {
                root = new XElement("spGraphics");

                xMaterials = new XElement("materials");
                foreach (var m in v.Materials)
                {
                    // The material's own Name is passed as the element name value, so each
                    // material element is keyed by that name and entities refer back to it through
                    // materialName.
                    xMaterials.Add(WriteMaterial(m.Name, m));
                }
                root.Add(xMaterials);

                xEntities = new XElement("entities");
                foreach (var e in v.Entities)
                {
                    xEntities.Add(WriteEntity(e));
                }

                root.Add(xEntities);

                xDocument.Add(root);

                // Save failures are reported in a message box and swallowed, so callers get no
                // exception and cannot tell from the return whether the file was written.
                try
                {
                    xDocument.Save(_fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Impossibile salvare il file disegno:" + ex.Message, "Database");
                }
            }
        }

        /// <summary>
        /// Matching uses the full type name string, so only these five exact types are written; a
        /// subclass with a different name falls to the default case and the method returns null,
        /// which XElement.Add ignores, leaving that entity out of the file.
        /// </summary>
        XElement WriteEntity(devDept.Eyeshot.Entities.Entity obj)
        {
            switch (
            obj.GetType().ToString()
            )
            {
                case "devDept.Eyeshot.Entities.Arc":
                    return WriteArc(obj);
                case "devDept.Eyeshot.Entities.Line":
                    return WriteLine(obj);
                case "devDept.Eyeshot.Entities.LinearDim":
                    return WriteLinearDim(obj);
                case "devDept.Eyeshot.Entities.Mesh":
                    return WriteMesh(obj);
                case "devDept.Eyeshot.Entities.Solid":
                    return WriteSolid(obj);
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Each colour is split into red, green, blue and alpha child elements, and enum values are
        /// stored as their integer values rather than names.
        /// </summary>
        private XElement WriteMaterial(string name, devDept.Graphics.Material mat)
        {
            XElement x = new XElement("material",
                new XElement("name", name),
                new XElement("ambient",
                    new XElement("red", mat.Ambient.R),
                    new XElement("green", mat.Ambient.G),
                    new XElement("blue", mat.Ambient.B),
                    new XElement("alpha", mat.Ambient.A)),
                new XElement("diffuse",
        new XElement("red", mat.Diffuse.R),
        new XElement("green", mat.Diffuse.G),
        new XElement("blue", mat.Diffuse.B),
        new XElement("alpha", mat.Diffuse.A)),
                new XElement("specular",
                    new XElement("red", mat.Specular.R),
                    new XElement("green", mat.Specular.G),
                    new XElement("blue", mat.Specular.B),
                    new XElement("alpha", mat.Specular.A)),
                new XElement("minifyingFunction", (int)mat.MinifyingFunction),
                new XElement("description", mat.Description),
                new XElement("shininess", mat.Shininess),
                new XElement("environment", mat.Environment)
                );

            // A null TextureImage is marked by an empty textureImage element.
            if (mat.TextureImage == null)
            {
                x.Add(new XElement("textureImage"));
            }

            return x;
        }

        /// <summary>
        /// Appends the fields shared by all entity kinds after the type-specific children, so in
        /// every entity element these come last; the element named linetype holds the LineWeight
        /// value.
        /// </summary>
        void WriteEntity(devDept.Eyeshot.Entities.Entity obj, XElement x)
        {
            x.Add(new XElement("colorMethod", (int)obj.ColorMethod),
                new XElement("color",
                    new XElement("red", obj.Color.R),
                    new XElement("green", obj.Color.G),
                    new XElement("blue", obj.Color.B),
                    new XElement("alpha", obj.Color.A)),
                new XElement("materialName", obj.MaterialName),
                new XElement("linetype", obj.LineWeight),
                new XElement("visible", obj.Visible));
        }

        XElement WriteLine(devDept.Eyeshot.Entities.Entity obj)
        {
            // The cast with as cannot yield null here because the dispatcher routes only entities
            // whose type name is Line.
            Line l = obj as Line;
            var xml = new XElement("line",
                WriteEntity(l.StartPoint, "startPoint"),
                WriteEntity(l.EndPoint, "endPoint"));
            WriteEntity(l, xml);

            return xml;
        }
        XElement WriteArc(devDept.Eyeshot.Entities.Entity obj)
        {
            // The arc is read through Circle for Domain, Center and Radius and through
            // PlanarEntity for its Plane; children come out as domain, center, plan, radius, then
            // the shared fields.
            Arc l = obj as Arc;
            var xml = new XElement("arc");
            xml.Add(
                WriteEntity(((Circle)l).Domain, "domain"),
                WriteEntity(((Circle)l).Center, "center"),
                WritePlan(((devDept.Eyeshot.Entities.PlanarEntity)l).Plane),
                new XElement("radius", ((Circle)l).Radius)
                );
            WriteEntity(l, xml);

            return xml;
        }
        XElement WriteLinearDim(devDept.Eyeshot.Entities.Entity obj)
        {
            LinearDim d = obj as LinearDim;

            var xml = new XElement("linearDim");
            // Children are written as plan, the two extension-line points, the dimension-line
            // position and height, then the shared fields.
            xml.Add(WritePlan(((devDept.Eyeshot.Entities.PlanarEntity)d).Plane),
                WriteEntity(d.ExtLine1, "extLineEnd"),
                WriteEntity(d.ExtLine2, "extLinEnd"),
                WriteEntity(d.DimLinePosition, "dimLinePosition"),
                new XElement("height", d.Height));
            WriteEntity(obj, xml);

            return xml;
        }

        /// <summary>
        /// The axis vectors are converted with AsPoint so the same x/y/z point writer serves origin
        /// and both axes; only origin, X axis and Y axis are stored.
        /// </summary>
        XElement WritePlan(devDept.Geometry.Plane plane)
        {
            return new XElement("plan",
                WriteEntity(plane.Origin, "origin"),
                WriteEntity(plane.AxisX.AsPoint, "axisX"),
                WriteEntity(plane.AxisY.AsPoint, "axisY")
                );
        }

        /// <summary>
        /// Stores the interval's start and end parameters as t0 and t1 under the given element
        /// name.
        /// </summary>
        XElement WriteEntity(Interval domain, string name)
        {
            return new XElement(name, new XElement("t0", domain.t0), new XElement("t1", domain.t1));
        }

        /// <summary>
        /// A point becomes an element with x, y and z children, for example origin (1, 2, 0) gives
        /// x 1, y 2, z 0.
        /// </summary>
        XElement WriteEntity(Point3D p, string name)
        {
            return new XElement(name, new XElement("x", p.X),
                        new XElement("y", p.Y),
                        new XElement("z", p.Z));
        }

        /// <summary>
        /// Two-dimensional variant used for texture coordinates, holding only x and y.
        /// </summary>
        XElement WriteEntity(PointF p, string name)
        {
            return new XElement(name, new XElement("x", p.X), new XElement("y", p.Y));
        }

        /// <summary>
        /// The count attribute repeats the array length, for example three vertices give count 3
        /// and three vertex children; a null array throws on Length.
        /// </summary>
        XElement WriteEntity(Point3D[] p)
        {
            Point3D[] a = p;
            {
                var root = new XElement("vertices", new XAttribute("count", a.Length));
                for (int i = 0; i < a.Length; i++)
                {
                    root.Add(WriteEntity(a[i], "vertex"));
                }
                return root;
            }
        }

        /// <summary>
        /// MeshNature is written first and also passed to the triangle writer, because it decides
        /// which extra per-triangle fields are emitted.
        /// </summary>
        XElement WriteMesh(devDept.Eyeshot.Entities.Entity obj)
        {
            Mesh m = obj as Mesh;

            var xml = new XElement("mesh",
                new XElement("meshNature", (int)m.MeshNature),
                new XElement("edgeStyle", (int)m.EdgeStyle)
                );

            xml.Add(WriteEntity(m.Vertices));
            xml.Add(WriteEntity(m.Triangles, m.MeshNature));

            // Texture coordinates are optional: when null no texCoords element is written at all,
            // unlike vertices and triangles.
            if (m.TextureCoords != null)
                xml.Add(WriteEntity(m.TextureCoords));

            WriteEntity(m, xml);

            return xml;
        }

        #region WRITE ENTITY TEXTURE COORDS
        /// <summary>
        /// Same layout as the vertex writer, with texCoord children under a counted texCoords
        /// element.
        /// </summary>
        XElement WriteEntity(PointF[] p)
        {
            PointF[] a = p;
            {
                var root = new XElement("texCoords", new XAttribute("count", a.Length));
                for (int i = 0; i < a.Length; i++)
                {
                    root.Add(WriteEntity(a[i], "texCoord"));
                }
                return root;
            }
        }
        #endregion

        #region WRITE ENTITY TRIANGLE
        /// <summary>
        /// Every triangle stores its three vertex indices V1 to V3; the nature then adds colour,
        /// texture-index or normal fields, and each cast assumes the array holds that triangle
        /// subclass, throwing InvalidCastException otherwise.
        /// </summary>
        XElement WriteEntity(devDept.Geometry.IndexTriangle[] tr, devDept.Eyeshot.Entities.Mesh.natureType n)
        {
            XElement xml = new XElement("triangles", new XAttribute("count", tr.Length));

            foreach (devDept.Geometry.IndexTriangle t in tr)
            {
                XElement x = new XElement("triangle", new XElement("V1", t.V1), new XElement("V2", t.V2), new XElement("V3", t.V3));
                switch (n)
                {
                    // For example a ColorPlain triangle is written as V1, V2, V3, red, green,
                    // blue.
                    case devDept.Eyeshot.Entities.Mesh.natureType.ColorPlain:
                        {
                            var ct = (devDept.Geometry.ColorTriangle)t;
                            x.Add(new XElement("red", ct.R));
                            x.Add(new XElement("green", ct.G));
                            x.Add(new XElement("blue", ct.B));

                            break;
                        }
                    case devDept.Eyeshot.Entities.Mesh.natureType.RichPlain:
                        {
                            devDept.Geometry.RichTriangle r = (devDept.Geometry.RichTriangle)t;
                            x.Add(new XElement("T1", r.T1));
                            x.Add(new XElement("T2", r.T2));
                            x.Add(new XElement("T3", r.T3));
                            break;
                        }
                    // Both smooth natures share this case and store only the three normal values
                    // N1 to N3.
                    case devDept.Eyeshot.Entities.Mesh.natureType.Smooth:
                    case devDept.Eyeshot.Entities.Mesh.natureType.MulticolorSmooth:
                        {
                            devDept.Geometry.SmoothTriangle st = (devDept.Geometry.SmoothTriangle)t;
                            x.Add(new XElement("N1", st.N1));
                            x.Add(new XElement("N2", st.N2));
                            x.Add(new XElement("N3", st.N3));
                            break;
                        }
                    // Colour comes before normals in this case; the break sits outside the braces
                    // but has the same effect as the other cases.
                    case devDept.Eyeshot.Entities.Mesh.natureType.ColorSmooth:
                        {
                            devDept.Geometry.ColorSmoothTriangle st = (devDept.Geometry.ColorSmoothTriangle)t;
                            x.Add(new XElement("red", st.R));
                            x.Add(new XElement("green", st.G));
                            x.Add(new XElement("blue", st.B));
                            x.Add(new XElement("N1", st.N1));
                            x.Add(new XElement("N2", st.N2));
                            x.Add(new XElement("N3", st.N3));
                        }
                        break;
                    case devDept.Eyeshot.Entities.Mesh.natureType.RichSmooth:
                        {
                            devDept.Geometry.RichSmoothTriangle rt = (devDept.Geometry.RichSmoothTriangle)t;
                            x.Add(new XElement("T1", rt.T1));
                            x.Add(new XElement("T2", rt.T2));
                            x.Add(new XElement("T3", rt.T3));
                            x.Add(new XElement("N1", rt.N1));
                            x.Add(new XElement("N2", rt.N2));
                            x.Add(new XElement("N3", rt.N3));
                            break;
                        }
                    // Natures not listed here get only the three vertex indices.
                    default:
                        break;
                }
                xml.Add(x);
            }
            return xml;
        }
        #endregion

        #region WRITE ENTITY SOLID
        XElement WriteSolid(devDept.Eyeshot.Entities.Entity obj)
        {
            devDept.Eyeshot.Entities.Solid e = obj as devDept.Eyeshot.Entities.Solid;

            var xml = new XElement("solid");

            // Write texture mapping.
            XElement xTextureMapping;
            // A null mapping still produces an empty textureMapping element, so the element is
            // present in every solid.
            if (e.TextureMapping == null)
            {
                xTextureMapping = new XElement("textureMapping");
            }
            else
            {
                // The mapping mode is stored as an integer, followed by the two scale factors and
                // the max and min values as named elements.
                xTextureMapping = new XElement("textureMapping",
                    new XElement("mappingMode", (int)e.TextureMapping.MappingMode),
                    new XElement("scaleX", e.TextureMapping.ScaleX),
                    new XElement("scaleY", e.TextureMapping.ScaleY),
                    WriteEntity(e.TextureMapping.Max, "max"),
                    WriteEntity(e.TextureMapping.Min, "min"));

            }
            xml.Add(xTextureMapping);

            // Write portions.
            {
                // The count attribute equals Portions.Count, and portions are written in
                // collection order so their position in the file matches their index.
                var xProtions = new XElement("portions", new XAttribute("count", e.Portions.Count));
                int i = 0;
                while (i < e.Portions.Count)
                {
                    var rPortion = e.Portions[i];

                    // Write portion.
                    {
                        // Each portion lists edge data, faces, cycles and vertices in that order,
                        // each through its typed WriteEntity overload.
                        var xp = new XElement("portion",
                            WriteEntity(rPortion.EdgeDatas),
                            WriteEntity(rPortion.Faces),
                            WriteEntity(rPortion.Cycles),
                            WriteEntity(rPortion.Vertices));

                        xProtions.Add(xp);
                    }

                    i++;
                }
                xml.Add(xProtions);
            }

            // The shared fields are appended last, after texture mapping and portions.
            WriteEntity(e, xml);

            return xml;

        }
        #endregion

        #region WRITE ENTITY CYCLE
        /// <summary>
        /// Each cycle is stored as its FirstEdge and NextContour values, which the code writes as
        /// plain values without resolving them.
        /// </summary>
        XElement WriteEntity(devDept.Eyeshot.Entities.Solid.Cycle[] r)
        {
            devDept.Eyeshot.Entities.Solid.Cycle[] a = r;
            {
                var root = new XElement("cycles", new XAttribute("count", a.Length));
                for (int i = 0; i < a.Length; i++)
                {
                    var item = a[i];

                    var xCycle = new XElement("cycle",
                            new XElement("firstEdge", item.FirstEdge),
                            new XElement("nextContour", item.NextContour)
                        );

                    root.Add(xCycle);
                }
                return root;
            }
        }
        #endregion

        #region WRITE ENTITY FACE
        /// <summary>
        /// Each face is stored as its FaceLabel and FirstContour values.
        /// </summary>
        XElement WriteEntity(devDept.Eyeshot.Entities.Solid.Face[] r)
        {
            devDept.Eyeshot.Entities.Solid.Face[] _this = r;
            {
                var xml = new XElement("faces", new XAttribute("count", _this.Length));
                for (int _i = 0; _i < _this.Length; _i++)
                {
                    var _item = _this[_i];
                    var xf = new XElement("face",
                        new XElement("faceLabel", _item.FaceLabel),
                        new XElement("firstContour", _item.FirstContour));

                    xml.Add(xf);
                }
                return xml;
            }
        }
        #endregion

        #region WRITE ENTITY EDGE
        /// <summary>
        /// Each edge keeps its type, begin and end vertex, previous and next edge, previous and
        /// next face, and angle, in that fixed child order.
        /// </summary>
        XElement WriteEntity(devDept.Eyeshot.Entities.Solid.EdgeData[] edgeData)
        {
            devDept.Eyeshot.Entities.Solid.EdgeData[] _this = edgeData;
            {
                var xml = new XElement("edgeDatas", new XAttribute("count", _this.Length));
                for (int _i = 0; _i < _this.Length; _i++)
                {
                    var _item = _this[_i];
                    XElement xEdgeData = new XElement("edgeData",
                        new XElement("type", _item.Type),
                        new XElement("beginVertex", _item.BeginVertex),
                        new XElement("endVertex", _item.EndVertex),
                        new XElement("previousEdge", _item.PreviousEdge),
                        new XElement("nextEdge", _item.NextEdge),
                        new XElement("previousFace", _item.PreviousFace),
                        new XElement("nextFace", _item.NextFace),
                        new XElement("angle", _item.Angle));

                    xml.Add(xEdgeData);
                }
                return xml;
            }
        }
        #endregion
    }
}
