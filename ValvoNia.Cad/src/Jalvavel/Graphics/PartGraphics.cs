/*
 * Gives typed, read-only access to the graphics that a part entity holds. Each graphic is stored
 * as a GraphicsItem in the inherited graphicsItems dictionary under one GraphicsType key. Every
 * getter follows the same path: look up its key, fetch the item's GraphicsData, return null when
 * the key is absent or the data is null, cast when the data's Type tag matches the expected
 * GraphicsDataType, and throw InvalidOperationException otherwise. Some plural solid and mesh
 * getters fall back to wrapping their singular counterpart in a fresh one-element collection when
 * their own key is missing. GetProfileType reads the fast profile solid to classify the part, and
 * MergeGraphics copies another part's items into this one key by key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalvavel.Graphics.GraphicsData;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;

namespace Jalvavel.Graphics {
    /// <summary>
    /// Declares no fields of its own. All state lives in the inherited graphicsItems and type, so
    /// each getter reflects whatever items are present at the moment it is called.
    /// </summary>
    public class PartGraphics : EntityGraphics {

        /// <summary>
        /// Reads the PartError item. The three outcomes here repeat in every getter below: a
        /// missing key gives null, an item whose GetGraphicsData returns null gives null, and data
        /// tagged with any Type other than Error throws instead of returning null.
        /// </summary>
        public ErrorData Error {
            get { 
                // An absent key is the normal empty case; it skips the whole block and reaches the
                // final return null.
                if(graphicsItems.ContainsKey(GraphicsType.PartError)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartError];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    // A stored item may hold no data. That case is reported as null, the same as a
                    // missing key, so callers cannot tell the two apart from the result alone.
                    if(data == null) return null;
                    // The Type tag, not a runtime type test, decides whether the cast is
                    // attempted. The explicit cast would still throw InvalidCastException if the
                    // object's actual class disagreed with its tag.
                    if(data.Type == GraphicsDataType.Error) return (ErrorData)item.GetGraphicsData();
                    // A present item of the wrong kind surfaces as an exception rather than null,
                    // so callers see a mismatched dictionary entry instead of silently getting
                    // nothing.
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Single solid stored under RealPartProfileSolid and accepted only with the Solid tag. It
        /// is also the fallback source for RealPartProfileSolids.
        /// </summary>
        public SolidData RealPartProfileSolid {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.RealPartProfileSolid)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealPartProfileSolid];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Solid) return (SolidData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Prefers a collection stored under RealPartProfileSolids. Only when that key is absent
        /// does it build one from RealPartProfileSolid.
        /// </summary>
        public SolidCollectionData RealPartProfileSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealPartProfileSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealPartProfileSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    // If the collection key exists but its data is null, null is returned here and
                    // the singular solid is never consulted.
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } else {
                    // Reading the singular property reuses its own checks, so a wrong-typed
                    // singular item throws from inside this getter too.
                    SolidData solid = RealPartProfileSolid;
                    // The wrapper is a new object on every call and copies the solid's ItemData.
                    // The nested initializer Solids = { solid } calls Add on the collection
                    // already held by Solids, so Solids must be non-null after construction.
                    // Example: if only the singular key holds solid S, each read returns a fresh
                    // one-element collection containing S, and adding to that collection leaves
                    // graphicsItems unchanged.
                    if(solid != null) return new SolidCollectionData() { ItemData = solid.ItemData, Solids = { solid } };
                } return null;
            }
        }

        /// <summary>
        /// Same lookup as RealPartProfileSolid, but under the FastPartProfileSolid key.
        /// GetProfileType reads this property, not the real one, to classify the part.
        /// </summary>
        public SolidData FastPartProfileSolid {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastPartProfileSolid)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastPartProfileSolid];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Solid) return (SolidData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Collection counterpart of FastPartProfileSolid with the same fallback rule. A missing
        /// FastPartProfileSolids key leads to wrapping the singular fast solid, while a present key
        /// with null data returns null.
        /// </summary>
        public SolidCollectionData FastPartProfileSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastPartProfileSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastPartProfileSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } else {
                    SolidData solid = FastPartProfileSolid;
                    // The wrapper's ItemData is taken from the single solid, so the built
                    // collection carries the same item data as its only member.
                    if(solid != null) return new SolidCollectionData() { ItemData = solid.ItemData, Solids = { solid } };
                } return null;
            }
        }

        /// <summary>
        /// Deformed variant of the real profile solid, stored under its own key and checked against
        /// the Solid tag.
        /// </summary>
        public SolidData RealDeformedPartProfileSolid {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealDeformedPartProfileSolid)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealDeformedPartProfileSolid];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Solid) return (SolidData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Falls back only to RealDeformedPartProfileSolid, never to the undeformed real solids. A
        /// part lacking both deformed keys therefore yields null even when undeformed solids exist.
        /// </summary>
        public SolidCollectionData RealDeformedPartProfileSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealDeformedPartProfileSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealDeformedPartProfileSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } else {
                    SolidData solid = RealDeformedPartProfileSolid;
                    if(solid != null) return new SolidCollectionData() { ItemData = solid.ItemData, Solids = { solid } };
                } return null;
            }
        }

        /// <summary>
        /// Singular deformed fast solid. Within this class its only other reader is the fallback
        /// branch of FastDeformedPartProfileSolids.
        /// </summary>
        public SolidData FastDeformedPartProfileSolid {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastDeformedPartProfileSolid)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastDeformedPartProfileSolid];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Solid) return (SolidData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// When FastDeformedPartProfileSolids is absent and FastDeformedPartProfileSolid is also
        /// absent or null, the getter reaches the final return null.
        /// </summary>
        public SolidCollectionData FastDeformedPartProfileSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastDeformedPartProfileSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastDeformedPartProfileSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } else {
                    SolidData solid = FastDeformedPartProfileSolid;
                    if(solid != null) return new SolidCollectionData() { ItemData = solid.ItemData, Solids = { solid } };
                } return null;
            }
        }

        /// <summary>
        /// Boundary-representation data stored under the PartBrep key, which differs from the
        /// property name. Code that writes this item must use PartBrep.
        /// </summary>
        public BrepData PartProfileBrep {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.PartBrep)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartBrep];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Brep) return (BrepData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// CAM data under PartCam, checked against the Cam tag. It is separate from CAM3D, which
        /// uses its own key and tag.
        /// </summary>
        public CamData CAM {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.PartCam)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartCam];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Cam) return (CamData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// 3D CAM data under PartCam3D, accepted only with the Cam3D tag.
        /// </summary>
        public Cam3DData CAM3D {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.PartCam3D)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartCam3D];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Cam3D) return (Cam3DData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Origin point under PartOrigin, accepted only with the Point tag. Null means either no
        /// origin item or an item holding no data.
        /// </summary>
        public PointData Origin {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.PartOrigin)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartOrigin];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Point) return (PointData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }


        /// <summary>
        /// Single mesh under PartMesh. It is also the fallback source for Meshes.
        /// </summary>
        public MeshData Mesh {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.PartMesh)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartMesh];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Mesh) return (MeshData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Mesh version of the fallback solid collection getters: a stored PartMeshes collection
        /// takes precedence, otherwise Mesh is wrapped in a new MeshCollectionData on each call.
        /// </summary>
        public MeshCollectionData Meshes {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.PartMeshes)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartMeshes];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.MeshCollection) return (MeshCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } else {
                    MeshData mesh = Mesh;
                    // As with the solid wrappers, Meshes = { mesh } adds to the collection that
                    // the Meshes property already holds, and the ItemData comes from the single
                    // mesh.
                    if(mesh != null) return new MeshCollectionData() { ItemData = mesh.ItemData, Meshes = { mesh } };
                } return null;
            }
        }

        /// <summary>
        /// Deformed mesh under PartDeformedMesh, checked against the Mesh tag like the undeformed
        /// mesh.
        /// </summary>
        public MeshData DeformedMesh {
            get { 
                if(graphicsItems.ContainsKey(GraphicsType.PartDeformedMesh)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartDeformedMesh];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Mesh) return (MeshData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// When PartDeformedMeshes is absent it falls back to DeformedMesh, never to the undeformed
        /// Mesh.
        /// </summary>
        public MeshCollectionData DeformedMeshes {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.PartDeformedMeshes)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartDeformedMeshes];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.MeshCollection) return (MeshCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } else {
                    MeshData mesh = DeformedMesh;
                    if(mesh != null) return new MeshCollectionData() { ItemData = mesh.ItemData, Meshes = { mesh } };
                } return null;
            }
        }
 
        /// <summary>
        /// Faces stored under ImportedPartFaces and returned as FaceData.
        /// </summary>
        public FaceData ImportedFaces {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.ImportedPartFaces)) {
                    GraphicsItem item = graphicsItems[GraphicsType.ImportedPartFaces];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Mesh) return (FaceData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Extrusion under PartExtrusion, accepted only with the Extrusion tag.
        /// </summary>
        public ExtrusionData Extrusion {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.PartExtrusion)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartExtrusion];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Extrusion) return (ExtrusionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Deformed extrusion under its own key. There is no fallback to Extrusion when this key is
        /// absent.
        /// </summary>
        public ExtrusionData DeformedExtrusion {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.PartDeformedExtrusion)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartDeformedExtrusion];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.Extrusion) return (ExtrusionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// From here through WeldSolids, the solid collection getters have no singular fallback: an
        /// absent key returns null directly.
        /// </summary>
        public SolidCollectionData BreakSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.BreakToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.BreakToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Stored under OutlineToolingSolids. The undeformed and deformed outline sets use
        /// independent keys, and neither falls back to the other.
        /// </summary>
        public SolidCollectionData OutlineSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.OutlineToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.OutlineToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Deformed outline tooling solids. Null when absent, with no fallback to OutlineSolids.
        /// </summary>
        public SolidCollectionData DeformedOutlineSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.DeformedOutlineToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.DeformedOutlineToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Inline tooling solids under InlineToolingSolids, checked against the SolidCollection
        /// tag.
        /// </summary>
        public SolidCollectionData InlineSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.InlineToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.InlineToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Deformed counterpart of InlineSolids, read from DeformedInlineToolingSolids.
        /// </summary>
        public SolidCollectionData DeformedInlineSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.DeformedInlineToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.DeformedInlineToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// The scribing, hole, milling and marking groups each expose four keys: real, real
        /// deformed, fast and fast deformed. This is the real undeformed scribing set.
        /// </summary>
        public SolidCollectionData RealScribingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealScribingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealScribingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real deformed scribing set under RealDeformedScribingToolingSolids.
        /// </summary>
        public SolidCollectionData RealDeformedScribingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealDeformedScribingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealDeformedScribingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast scribing set, read independently of RealScribingSolids. Neither one stands in for
        /// the other when missing.
        /// </summary>
        public SolidCollectionData FastScribingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastScribingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastScribingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast deformed scribing set under FastDeformedScribingToolingSolids.
        /// </summary>
        public SolidCollectionData FastDeformedScribingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastDeformedScribingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastDeformedScribingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Macro tooling solids. This is the only getter whose mismatch message names its property,
        /// so the message alone identifies which lookup failed.
        /// </summary>
        public SolidCollectionData MacroSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.MacroToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.MacroToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error MacroSolids type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Leadcut tooling solids under LeadcutToolingSolids.
        /// </summary>
        public SolidCollectionData LeadcutSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.LeadcutToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.LeadcutToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Deformed leadcut set. A missing key gives null without consulting LeadcutSolids.
        /// </summary>
        public SolidCollectionData DeformedLeadcutSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.DeformedLeadcutToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.DeformedLeadcutToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Toolpath tooling solids. This class has no deformed, real or fast variant for them.
        /// </summary>
        public SolidCollectionData ToolpathSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.ToolpathToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.ToolpathToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real hole tooling solids, the first of the four hole keys.
        /// </summary>
        public SolidCollectionData RealHoleSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealHoleToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealHoleToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real deformed hole set, independent of RealHoleSolids.
        /// </summary>
        public SolidCollectionData RealDeformedHoleSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealDeformedHoleToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealDeformedHoleToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast hole set under FastHoleToolingSolids.
        /// </summary>
        public SolidCollectionData FastHoleSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastHoleToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastHoleToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast deformed hole set. Null when absent, with no fallback to the other hole sets.
        /// </summary>
        public SolidCollectionData FastDeformedHoleSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastDeformedHoleToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastDeformedHoleToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real milling tooling solids, the first of the four milling keys.
        /// </summary>
        public SolidCollectionData RealMillingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealMillingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealMillingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real deformed milling set under RealDeformedMillingToolingSolids.
        /// </summary>
        public SolidCollectionData RealDeformedMillingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealDeformedMillingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealDeformedMillingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast milling set, read without reference to the real milling sets.
        /// </summary>
        public SolidCollectionData FastMillingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastMillingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastMillingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast deformed milling set under FastDeformedMillingToolingSolids.
        /// </summary>
        public SolidCollectionData FastDeformedMillingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastDeformedMillingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastDeformedMillingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real marking tooling solids, the first of the four marking keys.
        /// </summary>
        public SolidCollectionData RealMarkingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealMarkingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealMarkingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Real deformed marking set under RealDeformedMarkingToolingSolids.
        /// </summary>
        public SolidCollectionData RealDeformedMarkingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.RealDeformedMarkingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.RealDeformedMarkingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast marking set, independent of RealMarkingSolids.
        /// </summary>
        public SolidCollectionData FastMarkingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastMarkingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastMarkingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fast deformed marking set. Null when its key is absent.
        /// </summary>
        public SolidCollectionData FastDeformedMarkingSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FastDeformedMarkingToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FastDeformedMarkingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Fold tooling solids. Like the draft and weld sets below, it has a single key with no
        /// deformed or fast variant.
        /// </summary>
        public SolidCollectionData FoldSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.FoldToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.FoldToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Chamfer tooling solids under ChamferToolingSolids.
        /// </summary>
        public SolidCollectionData ChamferSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.ChamferToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.ChamferToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Deformed chamfer set. A missing key gives null without falling back to ChamferSolids.
        /// </summary>
        public SolidCollectionData DeformedChamferSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.DeformedChamferToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.DeformedChamferToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Draft tooling solids under a single key.
        /// </summary>
        public SolidCollectionData DraftSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.DraftToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.DraftToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Weld tooling solids, the last of the solid collection getters, with the same
        /// null-or-throw rules.
        /// </summary>
        public SolidCollectionData WeldSolids {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.WeldToolingSolids)) {
                    GraphicsItem item = graphicsItems[GraphicsType.WeldToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.SolidCollection) return (SolidCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// Hole legends under HoleLegends, accepted only with the LegendCollection tag. It has no
        /// singular fallback.
        /// </summary>
        public LegendCollectionData HoleLegends {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.HoleLegends)) {
                    GraphicsItem item = graphicsItems[GraphicsType.HoleLegends];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.LegendCollection) return (LegendCollectionData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// CAD file data under PartCadFile, checked against the CadFile tag.
        /// </summary>
        public CadFileData CadFile {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.PartCadFile)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartCadFile];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.CadFile) return (CadFileData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } 
                return null;
            }
        }

        /// <summary>
        /// The only virtual getter in this class, so a subclass may override it and supply EMF data
        /// another way. This version reads PartImageEMF and requires the File tag.
        /// </summary>
        public virtual FileData EMF {
            get {
                if(graphicsItems.ContainsKey(GraphicsType.PartImageEMF)) {
                    GraphicsItem item = graphicsItems[GraphicsType.PartImageEMF];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if(data == null) return null;
                    if(data.Type == GraphicsDataType.File) return (FileData)item.GetGraphicsData();
                    throw new InvalidOperationException("Error type mismatch");
                } return null;
            }
        }

        /// <summary>
        /// Default construction marks the entity as a part by setting the inherited type field.
        /// </summary>
        public PartGraphics() {
            type = EntityType.Part;
        }

        /// <summary>
        /// Copying is left entirely to the base copy constructor. This constructor does not set
        /// type itself, so the copy's type is whatever the base copies from clone.
        /// </summary>
        public PartGraphics(PartGraphics clone) : base(clone) {
        }

        /// <summary>
        /// Overrides the base Clone so that the copy is a PartGraphics and keeps the typed getters.
        /// It goes through the copy constructor above.
        /// </summary>
        public override object Clone() {
            return new PartGraphics(this);
        }

        /// <summary>
        /// Classifies the part from the fast profile solid only. The result is Plate when the
        /// element subtype is PlateProfileItem, Beam when it is BeamProfileItem, and Unknown when
        /// the solid is absent or has another subtype. Example: with no FastPartProfileSolid key,
        /// element is null and Unknown is returned, even if a real profile solid exists.
        /// </summary>
        public ProfileType GetProfileType() {
            ProfileType result = ProfileType.Unknown;
            // This read throws InvalidOperationException if the fast profile item carries a
            // non-Solid tag, and that exception propagates out of GetProfileType.
            GraphicsData.SolidData element = this.FastPartProfileSolid;
            if(element != null) {
                // ElementData is dereferenced without a null check, so a fast profile solid must
                // carry element data before this method is called.
                if(element.ElementData.Subtype == ElementSubtype.PlateProfileItem)
                    result = ProfileType.Plate;
                if(element.ElementData.Subtype == ElementSubtype.BeamProfileItem)
                    result = ProfileType.Beam;
            }
            return result;
        }

        /// <summary>
        /// Copies every item present in other into this part, one GraphicsType at a time. Existing
        /// entries are overwritten and keys that other lacks are left untouched. It returns the
        /// keys that were set.
        /// </summary>
        public List<GraphicsType> MergeGraphics(PartGraphics other) {
            List<GraphicsType> updateList = new List<GraphicsType>();
            // Enum.GetValues returns values sorted by their underlying numeric value, so the
            // returned list follows that order rather than declaration order.
            foreach(GraphicsType type in Enum.GetValues(typeof(GraphicsType))) {
                // The null check covers types that other does not hold. other itself must be
                // non-null, because it is dereferenced on the first pass through the loop.
                GraphicsItem item = other.GetItem(type);
                if(item != null) {
                    // Indexer assignment either adds a new key or replaces an existing entry. No
                    // entry is ever removed, so items that only this part holds survive the merge.
                    graphicsItems[type] = item;
                    // A key is recorded only when something was copied, so an empty list means
                    // other held no item for any GraphicsType.
                    updateList.Add(type);
                }
            }
            return updateList;
        }
    }
}
