/*
 * Builds a 3D graphics model of one steel part read from a DSTV file. GetGraphicsObject loads and
 * validates the file, selects a part record and calls GetGraphicsEntity. That method adds a
 * CAD-file item, then outline solid collections for the faces chosen by profile type, then tooling
 * collections for inner contours, end cuts, chamfers, holes, marks, scribing and folds. The face
 * readers group contour points of the part record into closed contours, fall back to a rectangle
 * sized from the profile when the file gives none, record in four flags which faces came from the
 * file, and append every contour to a shared list. The flags and that list must be filled before
 * the profile switch and before the tooling step, and any error left on the part becomes an extra
 * error item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using GraphicsType = Jalvavel.Graphics.GraphicsType;

namespace ValvoNia.Cad.Dstv.Graphics
{
    /// <summary>
    /// One instance keeps its state across calls: the file, the requested index, the selected part
    /// record, and the contour list and face flags of the latest build. Each GetGraphicsEntity run
    /// resets the list and flags, but only GetGraphicsObject changes the selected record, so
    /// GetGraphicsObject is the entry point that makes GetGraphicsEntity produce anything.
    /// </summary>
    public class DstvPartGraphicsManager
    {
        #region Properties

        /// <summary>
        /// Source of every part; when it is null both public methods return null without doing any
        /// work.
        /// </summary>
        private DstvFile _DstvFile;

        /// <summary>
        /// Requested index into the file's part collection. Any value outside the collection,
        /// including the default -1, makes GetGraphicsObject use the first part; with three parts,
        /// an index of 5 selects document[0].
        /// </summary>
        private int _Part = -1;

        /// <summary>
        /// Part record being modelled. Only GetGraphicsObject assigns it, so until that method has
        /// run GetGraphicsEntity and every reader below return null.
        /// </summary>
        private Dstv _Db;

        /// <summary>
        /// Result of the latest GetGraphicsObject call; GetPartError reads its part's error type
        /// and details to build the error item.
        /// </summary>
        private DstvPartObject _GraphicsObject;

        /// <summary>
        /// Part under construction in GetGraphicsEntity. GetCadFile returns null while it is null,
        /// so the CAD-file item can only be made after the part object has been created.
        /// </summary>
        private DstvPartGraphics _GraphicsPart;

        /// <summary>
        /// Every contour read during the latest build, in reading order: front web, back web, top
        /// flange, bottom flange, then inner contours. GetChamfers collects chamfers from it,
        /// GetToolings uses its count in the pig-ear test, and GetGraphicsObject rechecks each
        /// contour's solid from it. A contour is recorded here even when its solid is null.
        /// </summary>
        private List<DstvContour> _Contours;

        /// <summary>
        /// Each flag turns true when the reader for its face found at least one closed contour in
        /// the part's outer contour records, and stays false when the face fell back to its default
        /// rectangle or got nothing. The readers set them and the profile switch and GetToolings
        /// read them, which is why all four readers run before either.
        /// </summary>
        private bool _ChamferedWebTop;
        private bool _ChamferedFlangeTop;
        private bool _ChamferedWebBottom;
        private bool _ChamferedFlangeBottom;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the file and index; nothing is read or built until GetGraphicsObject is
        /// called.
        /// </summary>
        public DstvPartGraphicsManager(DstvFile dstvFile, int index = -1)
        {
            _DstvFile = dstvFile;
            _Part = index;

            _Db = null;
            _GraphicsObject = null;
            _GraphicsPart = null;
        }

        #endregion

        #region Graphics methods

        /// <summary>
        /// Returns the part object, or null when the file is missing, fails to load, is invalid or
        /// holds no parts; the file is closed on each of these failure paths only. After building,
        /// it adds error types the build itself does not detect and appends an error item whenever
        /// the part ends with any error.
        /// </summary>
        public DstvPartObject GetGraphicsObject()
        {
            if (_DstvFile == null)
                return null;

            // The file is read again on every call, so each call rebuilds the model from the
            // current file content.
            _DstvFile.Read();
            if (!_DstvFile.IsLoaded)
            {
                _DstvFile.CloseFile();
                return null;
            }

            if (!_DstvFile.IsValid)
            {
                _DstvFile.CloseFile();
                return null;
            }

            List<Dstv> document = _DstvFile.DstvCollection;
            // A null or empty part collection is treated like a load failure: the file is closed
            // and null returned.
            if (document == null || document.Count <= 0)
            {
                _DstvFile.CloseFile();
                return null;
            }

            // Selects the part record the whole build depends on; every later reader uses _Db.
            if (0 <= _Part && _Part < document.Count)
                _Db = document[_Part];
            else
                _Db = document[0];

            // GetGraphicsEntity returns null when the file or record is missing, and otherwise a
            // part that may already carry a modelling error from its catch block.
            _GraphicsObject = new DstvPartObject(GetGraphicsEntity());
            if (_GraphicsObject.Part != null)
            {
                // These checks only run when the build raised no error. Later assignments
                // overwrite earlier ones, so an invalid contour wins over an unmanaged profile,
                // which wins over empty graphics.
                if (_GraphicsObject.Part.ErrorType == EntityErrorType.None)
                {
                    // Empty graphics means the part has neither a front-web nor a back-web outline
                    // collection, which happens when no web item was added by the profile switch.
                    if (_GraphicsObject.Part.FrontWebOutlinesSolids == null && _GraphicsObject.Part.BackWebOutlinesSolids == null)
                        _GraphicsObject.Part.ErrorType = EntityErrorType.EmptyGraphics;

                    // A PRF_SO part is marked as not managed even though its file contours were
                    // still turned into graphics.
                    if (_Db.StEntity.Code_prf == DstvProfil.PRF_SO)
                        _GraphicsObject.Part.ErrorType = EntityErrorType.ProfileNotManaged;

                    // Each contour's GetSolid is called again here; a single null solid marks the
                    // whole part invalid. This covers inner contours and the contours of round
                    // profiles too, whose drawn outline is a generated tube rather than the
                    // contour solid.
                    if (_Contours != null)
                    {
                        foreach (DstvContour contour in _Contours)
                        {
                            if (contour.GetSolid() == null)
                            {
                                _GraphicsObject.Part.ErrorType = EntityErrorType.InvalidGeometry;
                                break;
                            }
                        }
                    }
                }
            }

            // Turns the final error type into a PartError item; it is null when the error type is
            // None or the item rejects the data.
            GraphicsItem item = GetPartError();
            if (item != null)
                _GraphicsObject.Part.AddItem(item);

            return _GraphicsObject;
        }
        /// <summary>
        /// Builds the part's graphics items in a fixed order: CAD-file item, face outlines chosen
        /// by profile, then toolings. It needs _Db set by GetGraphicsObject and returns null
        /// otherwise. Any exception stops the build and is recorded on the part instead of
        /// propagating, so the caller receives a part that may be only partly filled.
        /// </summary>
        public DstvPartGraphics GetGraphicsEntity()
        {
            if (_DstvFile == null)
                return null;

            if (_Db == null)
                return null;

            // A new part is created on each call, so items from an earlier build are never carried
            // over.
            _GraphicsPart = new DstvPartGraphics();

            try
            {
                // When no CAD-file item can be made, for example because the file has no path, the
                // part is returned with no items, and the contour list and flags keep whatever the
                // previous build left in them.
                GraphicsItem cadFile = GetCadFile();
                if (cadFile == null)
                    return _GraphicsPart;

                _GraphicsPart.AddItem(cadFile);

                // The contour list and flags are reset here because the face readers below only
                // ever add to the list and only ever set flags to true.
                _Contours = new List<DstvContour>();

                _ChamferedWebTop = false;
                _ChamferedWebBottom = false;
                _ChamferedFlangeTop = false;
                _ChamferedFlangeBottom = false;

                // All four faces are read before the switch, whatever the profile, because reading
                // them is what sets the flags the switch tests and fills _Contours. Faces that the
                // profile does not use are still read and their contours still recorded.
                GraphicsItem webTop = GetGraphicsWebTop();
                GraphicsItem webBottom = GetGraphicsWebBottom();
                GraphicsItem flangeTop = GetGraphicsFlangeTop();
                GraphicsItem flangeBottom = GetGraphicsFlangeBottom();

                DstvProfil profil = _Db.StEntity.Code_prf;

                // Decides which face collections become part items. A null collection means the
                // face produced no solid, so each add is guarded.
                switch (profil)
                {
                    case DstvProfil.PRF_I:
                        if (_ChamferedWebTop)
                        {
                            if (webTop != null)
                                _GraphicsPart.AddItem(webTop);
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (_ChamferedWebBottom)
                            {
                                if (webBottom != null)
                                    _GraphicsPart.AddItem(webBottom);
                            }
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (!_ChamferedWebBottom)
                            {
                                if (webTop != null)
                                    _GraphicsPart.AddItem(webTop);
                            }
                        }
                        if (flangeTop != null)
                            _GraphicsPart.AddItem(flangeTop);
                        if (flangeBottom == null)
                            break;
                        _GraphicsPart.AddItem(flangeBottom);
                        break;
                    case DstvProfil.PRF_U:
                        if (_ChamferedWebTop)
                        {
                            if (webTop != null)
                                _GraphicsPart.AddItem(webTop);
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (_ChamferedWebBottom)
                            {
                                if (webBottom != null)
                                    _GraphicsPart.AddItem(webBottom);
                            }
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (!_ChamferedWebBottom)
                            {
                                if (webTop != null)
                                    _GraphicsPart.AddItem(webTop);
                            }
                        }
                        if (flangeTop != null)
                            _GraphicsPart.AddItem(flangeTop);
                        if (flangeBottom == null)
                            break;
                        _GraphicsPart.AddItem(flangeBottom);
                        break;
                    case DstvProfil.PRF_L:
                        if (_ChamferedWebTop)
                        {
                            if (webTop != null)
                                _GraphicsPart.AddItem(webTop);
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (_ChamferedWebBottom)
                            {
                                if (webBottom != null)
                                    _GraphicsPart.AddItem(webBottom);
                            }
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (!_ChamferedWebBottom)
                            {
                                if (webTop != null)
                                    _GraphicsPart.AddItem(webTop);
                            }
                        }

                        // At most one flange is added: top when the file gave top-flange contours,
                        // otherwise bottom when the file gave bottom-flange contours. With file
                        // contours on both flanges only the top flange is added.
                        if (_ChamferedFlangeTop)
                        {
                            if (flangeTop != null)
                                _GraphicsPart.AddItem(flangeTop);
                        }
                        if (!_ChamferedFlangeTop)
                        {
                            if (_ChamferedFlangeBottom)
                            {
                                if (flangeBottom != null)
                                    _GraphicsPart.AddItem(flangeBottom);
                            }
                        }

                        // When neither flange had file contours the bottom flange is used, since
                        // an L profile only has a default rectangle on the bottom flange.
                        if (_ChamferedFlangeTop || _ChamferedFlangeBottom)
                            break;

                        if (flangeBottom == null)
                            break;

                        _GraphicsPart.AddItem(flangeBottom);
                        break;
                    case DstvProfil.PRF_T:
                        if (_ChamferedWebTop)
                        {
                            if (webTop != null)
                                _GraphicsPart.AddItem(webTop);
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (_ChamferedWebBottom)
                            {
                                if (webBottom != null)
                                    _GraphicsPart.AddItem(webBottom);
                            }
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (!_ChamferedWebBottom)
                            {
                                if (webTop != null)
                                    _GraphicsPart.AddItem(webTop);
                            }
                        }

                        if (_ChamferedFlangeTop)
                        {
                            if (flangeTop != null)
                                _GraphicsPart.AddItem(flangeTop);
                        }

                        if (!_ChamferedFlangeTop)
                        {
                            if (_ChamferedFlangeBottom)
                            {
                                if (flangeBottom != null)
                                    _GraphicsPart.AddItem(flangeBottom);
                            }
                        }

                        // The fallback here is the top flange, since a T profile only has a
                        // default rectangle on the top flange.
                        if (_ChamferedFlangeTop || _ChamferedFlangeBottom)
                            break;

                        if (flangeTop == null)
                            break;

                        _GraphicsPart.AddItem(flangeTop);
                        break;
                    // Round profiles only use the front-web collection, which for them holds
                    // extruded tube or bar solids rather than contour solids.
                    case DstvProfil.PRF_RO:
                        if (webTop == null)
                            break;

                        _GraphicsPart.AddItem(webTop);
                        break;
                    case DstvProfil.PRF_RU:
                        if (webTop == null)
                            break;

                        _GraphicsPart.AddItem(webTop);
                        break;
                    // C profiles add every face that produced solids. No default back-web
                    // rectangle exists for C, so webBottom is only present when the file gave
                    // back-web contours.
                    case DstvProfil.PRF_C:
                        if (webTop != null)
                            _GraphicsPart.AddItem(webTop);
                        if (webBottom != null)
                            _GraphicsPart.AddItem(webBottom);
                        if (flangeTop != null)
                            _GraphicsPart.AddItem(flangeTop);
                        if (flangeBottom == null)
                            break;
                        _GraphicsPart.AddItem(flangeBottom);
                        break;
                    // M profiles add every face; all four faces have default rectangles, so all
                    // four are present even for a file without outer contours.
                    case DstvProfil.PRF_M:
                        if (webTop != null)
                            _GraphicsPart.AddItem(webTop);
                        if (webBottom != null)
                            _GraphicsPart.AddItem(webBottom);
                        if (flangeTop != null)
                            _GraphicsPart.AddItem(flangeTop);
                        if (flangeBottom == null)
                            break;
                        _GraphicsPart.AddItem(flangeBottom);
                        break;
                    // PRF_SO parts get only faces whose contours came from the file, since no
                    // default rectangle exists for this profile.
                    case DstvProfil.PRF_SO:
                        if (_ChamferedWebTop)
                        {
                            if (webTop != null)
                                _GraphicsPart.AddItem(webTop);
                        }

                        if (_ChamferedWebBottom)
                        {
                            if (webBottom != null)
                                _GraphicsPart.AddItem(webBottom);
                        }

                        if (_ChamferedFlangeTop)
                        {
                            if (flangeTop != null)
                                _GraphicsPart.AddItem(flangeTop);
                        }

                        if (_ChamferedFlangeBottom)
                        {
                            if (flangeBottom != null)
                                _GraphicsPart.AddItem(flangeBottom);
                        }
                        break;
                    case DstvProfil.PRF_B:
                        if (_ChamferedWebTop)
                        {
                            if (webTop != null)
                                _GraphicsPart.AddItem(webTop);
                        }

                        if (!_ChamferedWebTop)
                        {
                            if (_ChamferedWebBottom)
                            {
                                if (webBottom != null)
                                    _GraphicsPart.AddItem(webBottom);
                            }
                        }

                        if (_ChamferedWebTop || _ChamferedWebBottom)
                            break;

                        if (webTop == null)
                            break;

                        _GraphicsPart.AddItem(webTop);
                        break;
                    // Any other profile gets no outline item, though its contours are still
                    // recorded and the toolings below are still added.
                    default:
                        break;
                }

                // Toolings are built only after all outlines, since the pig-ear test and chamfer
                // collection read the flags and the contour list filled above.
                List<GraphicsItem> toolings = GetToolings();
                if (toolings != null)
                {
                    foreach (GraphicsItem tooling in toolings)
                        _GraphicsPart.AddItem(tooling);
                }
            }
            catch (Exception ex)
            {
                // The exception type name and message are kept as error details; items added
                // before the failure stay on the part, and GetGraphicsObject skips its own checks
                // because the error type is no longer None.
                _GraphicsPart.ErrorType = EntityErrorType.ModelingError;
                _GraphicsPart.ErrorDetails = ex.GetType() + @": " + ex.Message;
            }

            return _GraphicsPart;
        }

        /// <summary>
        /// Wraps a reference to the source file and part index in a PartCadFile item. It returns
        /// null when the file has no path or the item rejects the data, which makes
        /// GetGraphicsEntity stop before reading any geometry.
        /// </summary>
        private GraphicsItem GetCadFile()
        {
            if (_DstvFile == null)
                return null;

            if (_GraphicsPart == null)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.PartCadFile);

            CadFileData data = null;
            if (_DstvFile != null)
            {
                if (!string.IsNullOrEmpty(_DstvFile.FilePath))
                {
                    data = new CadFileData(_DstvFile, _Part);

                    data.ItemData.ObjectType = ObjectType.Part;

                    data.ItemData.EntityType = EntityType.DstvPart;

                    data.ItemData.Precision = PrecisionType.None;

                    // The id is the index given to the constructor, so it is -1 when the first
                    // part was chosen by default rather than by index.
                    data.ItemData.Id = _Part;

                    if (item.SetGraphicsData(data))
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the error item from the last object's part; it returns null when no object or
        /// part exists or its error type is None.
        /// </summary>
        private GraphicsItem GetPartError()
        {
            if (_GraphicsObject != null)
            {
                if (_GraphicsObject.Part != null)
                {
                    if (_GraphicsObject.Part.ErrorType != EntityErrorType.None)
                    {
                        GraphicsItem item = new GraphicsItem(GraphicsType.PartError);
                        ErrorData error = null;

                        error = new ErrorData(_GraphicsObject.Part.ErrorType, _GraphicsObject.Part.ErrorDetails);

                        // The item is dropped when it does not accept the error data, so a part
                        // can carry an error type without an error item.
                        if (error == null || !item.SetGraphicsData(error))
                            return null;

                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Wraps every front-web solid into one FrontWebOutlinesSolids collection. Returning null
        /// when no solid was made is what the profile switch tests before adding the web item.
        /// </summary>
        private GraphicsItem GetGraphicsWebTop()
        {
            List<GraphicsItem> outlines = GetSolidWebTopContour();
            if (outlines == null || outlines.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.FrontWebOutlinesSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in outlines)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Turns each front-web contour into a solid item. For round profiles every contour is
        /// replaced by a tube or bar generated from the profile height, thickness and length; for
        /// other profiles the contour's own solid is used.
        /// </summary>
        private List<GraphicsItem> GetSolidWebTopContour()
        {
            if (_Db == null)
                return null;

            List<ValvoNia.Cad.Geometry.Geometry3D.Path3D> holes;

            SolidData solid;

            ValvoNia.Cad.Geometry.Geometry3D.Path3D path;

            List<DstvContour> contours = GetWebTopContours();
            if (contours == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvContour contour in contours)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.FrontWebOutlineSolid);

                solid = null;

                // The generated solid ignores the contour points, so several front-web contours on
                // a round profile each yield the same full-length solid.
                if (_Db.StEntity.Code_prf == DstvProfil.PRF_RU || _Db.StEntity.Code_prf == DstvProfil.PRF_RO)
                {
                    PartSolid3D bbox = new PartSolid3D(GeometryType.ProfileSection);

                    // The outer circle lies in the YZ plane with radius Profil_height / 2, centred
                    // at half the height on both axes; a height of 100 gives a circle of radius 50
                    // centred at y = 50, z = 50, touching both axes.
                    path = new ValvoNia.Cad.Geometry.Geometry3D.Path3D(new Circle3D(PlanarSurface.YZ, new Point3D(0, _Db.StEntity.Profil_height / 2, _Db.StEntity.Profil_height / 2), _Db.StEntity.Profil_height / 2), false);

                    holes = null;

                    // The inner circle has radius (Profil_height - 2 * Flange_thick) / 2. For example,
                    // a height of 100 and a thickness of 10 give radius 40. When twice the thickness
                    // is not less than the height, no inner circle is made.
                    if (_Db.StEntity.Profil_height - 2 * _Db.StEntity.Flange_thick > 0)
                    {
                        ValvoNia.Cad.Geometry.Geometry3D.Path3D aux = new ValvoNia.Cad.Geometry.Geometry3D.Path3D(new Circle3D(PlanarSurface.YZ, new Point3D(0, _Db.StEntity.Profil_height / 2, _Db.StEntity.Profil_height / 2), (_Db.StEntity.Profil_height - 2 * _Db.StEntity.Flange_thick) / 2), false);

                        holes = new List<ValvoNia.Cad.Geometry.Geometry3D.Path3D>();

                        holes.Add(aux);
                    }

                    // PRF_RU keeps the full disc, giving a solid bar, while PRF_RO uses the inner
                    // circle as a hole, giving a tube; with no inner circle the hole list stays
                    // null.
                    if (_Db.StEntity.Code_prf == DstvProfil.PRF_RU)
                        bbox.Solid.Face = new Face3D(path);
                    else
                        bbox.Solid.Face = new Face3D(path, holes);

                    // The face is extruded along X from the origin by the part length, so a length
                    // of 6000 yields a solid running from x = 0 to x = 6000.
                    bbox.Solid.Extrusion = new ValvoNia.Cad.Geometry.Geometry3D.Path3D(new Segment3D(Point3D.Origin, new Point3D(_Db.StEntity.Length, 0, 0)), true);

                    solid = new SolidData();

                    ExtrudedSolid extruded = new ExtrudedSolid(bbox.Solid);

                    solid.Solid = extruded;

                    // The generated solid is tagged as an outline contour tooling and drawn in
                    // gray.
                    solid.ElementData.Type = ElementType.Tooling;

                    solid.ElementData.Subtype = ElementSubtype.OutlineContourTooling;

                    solid.ElementData.Precision = PrecisionType.None;

                    solid.ElementData.Color = Color.Gray;
                }
                else
                    solid = contour.GetSolid();

                // A contour without a solid adds no item but is still recorded at the end of the
                // loop, where GetGraphicsObject later finds it and marks the part invalid.
                if (solid != null)
                {
                    solid.ItemData.ObjectType = ObjectType.Part;

                    solid.ItemData.EntityType = EntityType.DstvPart;

                    solid.ItemData.Precision = PrecisionType.None;

                    item.GraphicsData = solid;

                    items.Add(item);
                }

                // Every contour is recorded, including the ones replaced by a generated solid on
                // round profiles.
                _Contours.Add(contour);
            }

            return items;
        }
        /// <summary>
        /// Collects closed front-web contours from the part's outer contour records, falling back
        /// to the default rectangle when none is found. Records on other faces still update the
        /// running plane, so the face order in the file matters.
        /// </summary>
        private List<DstvContour> GetWebTopContours()
        {
            if (_Db == null)
                return null;

            Point3D first = null;

            PartPlane plane = PartPlane.Unknown;
            DstvChamferPoint chamfer;
            double depth = 0;

            List<DstvPoint> points = new List<DstvPoint>();

            List<DstvContour> contours = new List<DstvContour>();

            foreach (AkEntity ak in _Db.AkCollection)
            {
                // The previous plane is passed on to each lookup, so the plane found for one
                // record feeds the lookup for the next.
                plane = DstvHelper.GetPartPlane(ak.Niv, plane);

                if (plane != PartPlane.FrontWeb)
                    continue;

                // Only records of type UNKNOW become outline points; records of any other contour
                // type are skipped.
                if (ak.Typ != DstvContourType.UNKNOW)
                    continue;

                Point3D point = DstvHelper.GetPoint3D(_Db.StEntity, plane, ak.X, ak.Y);

                double r = ak.R;

                // The first point of each new contour is remembered so the loop can tell when the
                // outline returns to it.
                if (first == null)
                    first = point;

                // Each point carries its own radius and a chamfer built from the record's two
                // angle and length pairs.
                chamfer = DstvHelper.GetChamfer(ak.W1, ak.Y1, ak.W2, ak.Y2);

                // The depth is recomputed per point, so each contour keeps the value from its
                // closing point.
                depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                points.Add(new DstvPoint(point, r, chamfer));

                if (points.Count <= 1)
                    continue;

                // A contour ends when a later point equals the first under Point3D's != operator;
                // for points A, B, C, D, A the fifth record closes a five-point contour. A single
                // point never closes a contour because the count check comes first.
                if (point != first)
                    continue;

                // The second argument is true for face outlines, whereas inner tooling contours
                // pass false.
                DstvContour contour = new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points);

                contours.Add(contour);

                // Clearing the first point and list starts the next contour; points left after the
                // last closing point never form a contour and are dropped.
                first = null;

                points = new List<DstvPoint>();
            }

            // With no closed contour the default rectangle is used and the flag stays false; any
            // closed contour from the file sets the flag, even when its solid later turns out
            // null.
            if (contours.Count == 0)
            {
                DstvContour contour = GetWebTopContour();
                if (contour != null)
                    contours.Add(contour);
            }
            else
                _ChamferedWebTop = true;

            return contours;
        }
        /// <summary>
        /// Builds a closed default front-web rectangle covering the whole length and profile
        /// height. With a length of 6000 and a height of 300 the face coordinates are (0,0),
        /// (6000,0), (6000,300), (0,300) and (0,0) again, each mapped to 3D by GetPoint3D. PRF_SO
        /// and unlisted profiles get no default and null is returned.
        /// </summary>
        private DstvContour GetWebTopContour()
        {
            List<DstvPoint> points = new List<DstvPoint>();
            PartPlane plane = PartPlane.FrontWeb;

            switch (_Db.StEntity.Code_prf)
            {
                case DstvProfil.PRF_B:
                case DstvProfil.PRF_C:
                case DstvProfil.PRF_I:
                case DstvProfil.PRF_L:
                case DstvProfil.PRF_M:
                case DstvProfil.PRF_RO:
                case DstvProfil.PRF_RU:
                case DstvProfil.PRF_T:
                case DstvProfil.PRF_U:
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));

                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, 0)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, _Db.StEntity.Profil_height)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, _Db.StEntity.Profil_height)));

                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
                    break;

                default:
                    break;
            }

            // Only profiles listed in the switch add points, so the count check is what separates
            // them from the others.
            if (points.Count > 1)
            {
                double depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                return new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points) { IsDefault = true };
            }

            return null;
        }

        /// <summary>
        /// Wraps every back-web solid into one BackWebOutlinesSolids collection, or returns null
        /// when none was made.
        /// </summary>
        private GraphicsItem GetGraphicsWebBottom()
        {
            List<GraphicsItem> outlines = GetSolidWebBottomContour();
            if (outlines == null || outlines.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.BackWebOutlinesSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in outlines)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Turns each back-web contour into a solid item; unlike the front web there is no
        /// round-profile special case.
        /// </summary>
        private List<GraphicsItem> GetSolidWebBottomContour()
        {
            if (_Db == null)
                return null;

            List<DstvContour> contours = GetWebBottomContours();
            if (contours == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvContour contour in contours)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.BackWebOutlineSolid);

                SolidData solid = contour.GetSolid();
                if (solid != null)
                {
                    solid.ItemData.ObjectType = ObjectType.Part;

                    solid.ItemData.EntityType = EntityType.DstvPart;

                    solid.ItemData.Precision = PrecisionType.None;

                    item.GraphicsData = solid;

                    items.Add(item);
                }

                _Contours.Add(contour);
            }

            return items;
        }
        /// <summary>
        /// Same grouping rules as the front-web reader, applied to back-web records and setting
        /// _ChamferedWebBottom when a closed contour is found.
        /// </summary>
        private List<DstvContour> GetWebBottomContours()
        {
            if (_Db == null)
                return null;

            Point3D first = null;

            PartPlane plane = PartPlane.Unknown;
            DstvChamferPoint chamfer;
            double depth = 0;

            List<DstvContour> contours = new List<DstvContour>();

            List<DstvPoint> points = new List<DstvPoint>();

            foreach (AkEntity ak in _Db.AkCollection)
            {
                plane = DstvHelper.GetPartPlane(ak.Niv, plane);

                if (plane != PartPlane.BackWeb)
                    continue;

                if (ak.Typ != DstvContourType.UNKNOW)
                    continue;

                Point3D point = DstvHelper.GetPoint3D(_Db.StEntity, plane, ak.X, ak.Y);

                double r = ak.R;

                if (first == null)
                    first = point;

                chamfer = DstvHelper.GetChamfer(ak.W1, ak.Y1, ak.W2, ak.Y2);

                depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                points.Add(new DstvPoint(point, r, chamfer));

                if (points.Count <= 1)
                    continue;

                if (point != first)
                    continue;

                // The top-flange clockwise-radius option is passed to the contours of every face,
                // the back web included.
                DstvContour contour = new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points);

                contours.Add(contour);

                first = null;

                points = new List<DstvPoint>();
            }

            if (contours.Count == 0)
            {
                DstvContour contour = GetWebBottomContour();
                if (contour != null)
                    contours.Add(contour);
            }
            else
                _ChamferedWebBottom = true;

            return contours;
        }
        /// <summary>
        /// Only PRF_M gets a default back-web rectangle, sized from the length and profile height;
        /// every other profile returns null here.
        /// </summary>
        private DstvContour GetWebBottomContour()
        {
            List<DstvPoint> points = new List<DstvPoint>();
            PartPlane plane = PartPlane.BackWeb;

            if (_Db.StEntity.Code_prf == DstvProfil.PRF_M)
            {
                points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
                points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, 0)));
                points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, _Db.StEntity.Profil_height)));
                points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, _Db.StEntity.Profil_height)));
                points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
            }

            if (points.Count > 1)
            {
                double depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                return new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points) { IsDefault = true };
            }

            return null;
        }

        /// <summary>
        /// Wraps every top-flange solid into one TopFlangeOutlinesSolids collection, or returns
        /// null when none was made.
        /// </summary>
        private GraphicsItem GetGraphicsFlangeTop()
        {
            List<GraphicsItem> outlines = GetSolidFlangeTopContour();
            if (outlines == null || outlines.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.TopFlangeOutlinesSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in outlines)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Turns each top-flange contour into a solid item and records the contour.
        /// </summary>
        private List<GraphicsItem> GetSolidFlangeTopContour()
        {
            if (_Db == null)
                return null;

            List<DstvContour> contours = GetFlangeTopContours();
            if (contours == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvContour contour in contours)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.TopFlangeOutlineSolid);

                SolidData solid = contour.GetSolid();
                if (solid != null)
                {
                    solid.ItemData.ObjectType = ObjectType.Part;

                    solid.ItemData.EntityType = EntityType.DstvPart;

                    solid.ItemData.Precision = PrecisionType.None;

                    item.GraphicsData = solid;

                    items.Add(item);
                }

                _Contours.Add(contour);
            }

            return items;
        }
        /// <summary>
        /// Same grouping rules as the web readers, applied to top-flange records and setting
        /// _ChamferedFlangeTop when a closed contour is found.
        /// </summary>
        private List<DstvContour> GetFlangeTopContours()
        {
            if (_Db == null)
                return null;

            Point3D first = null;

            PartPlane plane = PartPlane.Unknown;
            DstvChamferPoint chamfer;
            double depth = 0;
            
            List<DstvPoint> points = new List<DstvPoint>();

            List<DstvContour> contours = new List<DstvContour>();

            foreach (AkEntity ak in _Db.AkCollection)
            {
                plane = DstvHelper.GetPartPlane(ak.Niv, plane);

                if (plane != PartPlane.TopFlange)
                    continue;

                if (ak.Typ != DstvContourType.UNKNOW)
                    continue;

                Point3D point = DstvHelper.GetPoint3D(_Db.StEntity, plane, ak.X, ak.Y);

                double r = ak.R;

                if (first == null)
                    first = point;

                chamfer = DstvHelper.GetChamfer(ak.W1, ak.Y1, ak.W2, ak.Y2);

                depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                points.Add(new DstvPoint(point, r, chamfer));

                if (points.Count <= 1)
                    continue;

                if (point != first)
                    continue;

                DstvContour contour = new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points);

                contours.Add(contour);

                first = null;

                points = new List<DstvPoint>();
            }

            if (contours.Count == 0)
            {
                DstvContour contour = GetFlangeTopContour();
                if (contour != null)
                    contours.Add(contour);
            }
            else
                _ChamferedFlangeTop = true;

            return contours;
        }
        /// <summary>
        /// The default top-flange rectangle spans the length and the flange width instead of the
        /// profile height; L profiles are not listed, so they never get a default top flange.
        /// </summary>
        private DstvContour GetFlangeTopContour()
        {
            List<DstvPoint> points = new List<DstvPoint>();
            PartPlane plane = PartPlane.TopFlange;

            switch (_Db.StEntity.Code_prf)
            {
                case DstvProfil.PRF_C:
                case DstvProfil.PRF_I:
                case DstvProfil.PRF_M:
                case DstvProfil.PRF_T:
                case DstvProfil.PRF_U:
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, 0)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, _Db.StEntity.Flange_width)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, _Db.StEntity.Flange_width)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
                    break;

                default:
                    break;
            }

            if (points.Count > 1)
            {
                double depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                return new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points) { IsDefault = true };
            }

            return null;
        }

        /// <summary>
        /// Wraps every bottom-flange solid into one BottomFlangeOutlinesSolids collection, or
        /// returns null when none was made.
        /// </summary>
        private GraphicsItem GetGraphicsFlangeBottom()
        {
            List<GraphicsItem> outlines = GetSolidFlangeBottomContour();
            if (outlines == null || outlines.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.BottomFlangeOutlinesSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in outlines)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Turns each bottom-flange contour into a solid item and records the contour.
        /// </summary>
        private List<GraphicsItem> GetSolidFlangeBottomContour()
        {
            if (_Db == null)
                return null;

            List<DstvContour> contours = GetFlangeBottomContours();
            if (contours == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();
            foreach (DstvContour contour in contours)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.BottomFlangeOutlineSolid);
               
                SolidData solid = contour.GetSolid();
                if (solid != null)
                {
                    solid.ItemData.ObjectType = ObjectType.Part;
                    solid.ItemData.EntityType = EntityType.DstvPart;
                    solid.ItemData.Precision = PrecisionType.None;
                    item.GraphicsData = solid;

                    items.Add(item);
                }

                _Contours.Add(contour);
            }

            return items;
        }
        /// <summary>
        /// Same grouping rules as the other face readers, applied to bottom-flange records and
        /// setting _ChamferedFlangeBottom when a closed contour is found.
        /// </summary>
        private List<DstvContour> GetFlangeBottomContours()
        {
            if (_Db == null)
                return null;

            Point3D first = null;

            PartPlane plane = PartPlane.Unknown;
            DstvChamferPoint chamfer;
            double depth = 0;

            List<DstvContour> contours = new List<DstvContour>();

            List<DstvPoint> points = new List<DstvPoint>();

            foreach (AkEntity ak in _Db.AkCollection)
            {
                plane = DstvHelper.GetPartPlane(ak.Niv, plane);

                if (plane != PartPlane.BottomFlange)
                    continue;

                if (ak.Typ != DstvContourType.UNKNOW)
                    continue;

                Point3D point = DstvHelper.GetPoint3D(_Db.StEntity, plane, ak.X, ak.Y);

                double r = ak.R;

                if (first == null)
                    first = point;

                chamfer = DstvHelper.GetChamfer(ak.W1, ak.Y1, ak.W2, ak.Y2);

                depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                points.Add(new DstvPoint(point, r, chamfer));

                if (points.Count <= 1)
                    continue;

                if (point != first)
                    continue;

                DstvContour contour = new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points);

                contours.Add(contour);

                first = null;

                points = new List<DstvPoint>();
            }

            if (contours.Count == 0)
            {
                DstvContour contour = GetFlangeBottomContour();
                if (contour != null)
                    contours.Add(contour);
            }
            else
                _ChamferedFlangeBottom = true;

            return contours;
        }
        /// <summary>
        /// The default bottom-flange rectangle spans the length and flange width; T profiles are
        /// not listed, so they never get a default bottom flange, while L profiles do.
        /// </summary>
        private DstvContour GetFlangeBottomContour()
        {
            List<DstvPoint> points = new List<DstvPoint>();
            PartPlane plane = PartPlane.BottomFlange;

            switch (_Db.StEntity.Code_prf)
            {
                case DstvProfil.PRF_C:
                case DstvProfil.PRF_I:
                case DstvProfil.PRF_L:
                case DstvProfil.PRF_M:
                case DstvProfil.PRF_U:
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, 0)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, _Db.StEntity.Length, _Db.StEntity.Flange_width)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, _Db.StEntity.Flange_width)));
                    points.Add(new DstvPoint(DstvHelper.GetPoint3D(_Db.StEntity, plane, 0, 0)));
                    break;

                default:
                    break;
            }

            if (points.Count > 1)
            {
                double depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                return new DstvContour(plane, true, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points) { IsDefault = true };
            }

            return null;
        }

        /// <summary>
        /// Collects tooling collections in a fixed order, skipping any that produced nothing. The
        /// inner contours come first because reading them adds to _Contours, which the pig-ear test
        /// and the chamfer collection read afterwards.
        /// </summary>
        private List<GraphicsItem> GetToolings()
        {
            List<GraphicsItem> items = new List<GraphicsItem>();

            if (_Db == null)
                return items;

            GraphicsItem item = GetInlineTooling();
            if (item != null)
                items.Add(item);

            bool chamfered = _ChamferedWebTop || _ChamferedWebBottom || _ChamferedFlangeTop || _ChamferedFlangeBottom;

            bool pigsEars = _Contours == null || _Contours.Count == 0 || !chamfered
                || _Db.StEntity.Code_prf == DstvProfil.PRF_RO || _Db.StEntity.Code_prf == DstvProfil.PRF_RU;

            if (pigsEars)
            {
                item = GetPigsEar();
                if (item != null)
                    items.Add(item);
            }

            // Chamfers come from every recorded contour, the inner contours included.
            item = GetChamferTooling();
            if (item != null)
                items.Add(item);

            item = GetRealHoleTooling();
            if (item != null)
                items.Add(item);

            item = GetFastMarkingTooling();
            if (item != null)
                items.Add(item);

            item = GetScribingTooling();
            if (item != null)
                items.Add(item);

            item = GetFoldTooling();
            if (item != null)
                items.Add(item);

            return items;
        }

        /// <summary>
        /// Wraps all inner-contour solids into one InlineToolingSolids collection, returning null
        /// when none was made.
        /// </summary>
        private GraphicsItem GetInlineTooling()
        {
            List<GraphicsItem> elements = GetSolidInlineToolings();
            if (elements == null)
                return null;

            if (elements.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.InlineToolingSolids);
            SolidCollectionData collection = new SolidCollectionData();

            foreach (GraphicsItem element in elements)
                collection.Solids.Add(element.GetSolidData());

            collection.ItemData.ObjectType = ObjectType.Part;
            collection.ItemData.EntityType = EntityType.DstvPart;
            collection.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = collection;

            return item;
        }
        /// <summary>
        /// Turns each inner contour into a solid item and records it in _Contours, so its chamfers
        /// are collected and GetGraphicsObject checks its solid.
        /// </summary>
        private List<GraphicsItem> GetSolidInlineToolings()
        {
            if (_Db == null)
                return null;

            List<DstvContour> contours = GetInlineToolingContours();
            if (contours == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvContour contour in contours)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.InlineToolingSolid);

                SolidData solid = contour.GetSolid();
                if (solid != null)
                {
                    solid.ItemData.ObjectType = ObjectType.Part;

                    solid.ItemData.EntityType = EntityType.DstvPart;

                    solid.ItemData.Precision = PrecisionType.None;

                    item.GraphicsData = solid;

                    items.Add(item);
                }

                _Contours.Add(contour);
            }

            return items;
        }
        /// <summary>
        /// Groups the part's inner contour records into closed contours with the same closing rule
        /// as the face readers, but on any plane, with no default and no flag; each contour takes
        /// the plane of its closing record.
        /// </summary>
        private List<DstvContour> GetInlineToolingContours()
        {
            if (_Db == null)
                return null;

            Point3D first = null;

            PartPlane plane = PartPlane.Unknown;
            DstvChamferPoint chamfer;
            double depth = 0;

            List<DstvPoint> points = new List<DstvPoint>();

            List<DstvContour> contours = new List<DstvContour>();

            foreach (AkEntity ak in _Db.IkCollection)
            {
                plane = DstvHelper.GetPartPlane(ak.Niv, plane);

                if (ak.Typ != DstvContourType.UNKNOW)
                    continue;

                Point3D point = DstvHelper.GetPoint3D(_Db.StEntity, plane, ak.X, ak.Y);

                double r = ak.R;

                if (first == null)
                    first = point;

                chamfer = DstvHelper.GetChamfer(ak.W1, ak.Y1, ak.W2, ak.Y2);

                depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);

                points.Add(new DstvPoint(point, r, chamfer));

                if (points.Count <= 1)
                    continue;

                if (point != first)
                    continue;

                // False here marks the contour as inner, in contrast to the face outlines built
                // with true.
                DstvContour contour = new DstvContour(plane, false, depth, _DstvFile.Options.TopFlangeClockwiseRadius, points);

                contours.Add(contour);

                first = null;

                points = new List<DstvPoint>();
            }

            return contours;
        }

        /// <summary>
        /// Wraps every end-cut solid into one BreakToolingSolids collection, returning null when
        /// none was made.
        /// </summary>
        private GraphicsItem GetPigsEar()
        {
            List<GraphicsItem> tooling = GetPigsEars();
            if (tooling == null || tooling.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.BreakToolingSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in tooling)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Cuts whose solid is null are skipped and leave no trace in the result.
        /// </summary>
        private List<GraphicsItem> GetPigsEars()
        {
            List<DstvCut> cuts = GetPigEars();
            if (cuts == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvCut cut in cuts)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.BreakToolingSolid);

                SolidData solid = cut.GetSolid();
                if (solid == null)
                    continue;

                solid.ItemData.ObjectType = ObjectType.Part;

                solid.ItemData.EntityType = EntityType.DstvPart;

                solid.ItemData.Precision = PrecisionType.None;

                item.GraphicsData = solid;

                items.Add(item);
            }

            return items;
        }
        /// <summary>
        /// Builds at most one start cut and one end cut from the cut values in the part header,
        /// choosing web, flange or both by which values are non-zero. A value whose magnitude
        /// equals the tolerance exactly passes neither comparison, so such a pair produces no cut
        /// on that side.
        /// </summary>
        private List<DstvCut> GetPigEars()
        {
            if (_Db == null)
                return null;

            // Values within this tolerance of zero count as no cut.
            double epsilon = 0.0001;

            List<DstvCut> cuts = new List<DstvCut>();

            DstvCut cut;

            // A web start cut of 15 with a zero flange start cut yields a front web cut with web
            // value 15 and flange value 0; the three start conditions exclude one another.
            if (Math.Abs(_Db.StEntity.Web_startcut) > epsilon && Math.Abs(_Db.StEntity.Flange_startcut) < epsilon)
            {
                cut = new DstvCut(PartBreakType.Web, PartBreakSide.Front, _Db.StEntity.Web_startcut, 0);

                cut.PartLength = _Db.StEntity.Length;
                cut.ProfileHeight = _Db.StEntity.Profil_height;
                cut.ProfileWidth = _Db.StEntity.Flange_width;

                cuts.Add(cut);
            }

            if (Math.Abs(_Db.StEntity.Web_startcut) < epsilon && Math.Abs(_Db.StEntity.Flange_startcut) > epsilon)
            {
                cut = new DstvCut(PartBreakType.Flange, PartBreakSide.Front, 0, _Db.StEntity.Flange_startcut);

                cut.PartLength = _Db.StEntity.Length;
                cut.ProfileHeight = _Db.StEntity.Profil_height;
                cut.ProfileWidth = _Db.StEntity.Flange_width;

                cuts.Add(cut);
            }

            if (Math.Abs(_Db.StEntity.Web_startcut) > epsilon && Math.Abs(_Db.StEntity.Flange_startcut) > epsilon)
            {
                cut = new DstvCut(PartBreakType.Both, PartBreakSide.Front, _Db.StEntity.Web_startcut, _Db.StEntity.Flange_startcut);

                cut.PartLength = _Db.StEntity.Length;
                cut.ProfileHeight = _Db.StEntity.Profil_height;
                cut.ProfileWidth = _Db.StEntity.Flange_width;

                cuts.Add(cut);
            }

            // The end-side cases repeat the start-side rules with the end values and the back
            // side.
            if (Math.Abs(_Db.StEntity.Web_endcut) > epsilon && Math.Abs(_Db.StEntity.Flange_endcut) < epsilon)
            {
                cut = new DstvCut(PartBreakType.Web, PartBreakSide.Back, _Db.StEntity.Web_endcut, 0);

                cut.PartLength = _Db.StEntity.Length;
                cut.ProfileHeight = _Db.StEntity.Profil_height;
                cut.ProfileWidth = _Db.StEntity.Flange_width;

                cuts.Add(cut);
            }

            if (Math.Abs(_Db.StEntity.Web_endcut) < epsilon && Math.Abs(_Db.StEntity.Flange_endcut) > epsilon)
            {
                cut = new DstvCut(PartBreakType.Flange, PartBreakSide.Back, 0, _Db.StEntity.Flange_endcut);

                cut.PartLength = _Db.StEntity.Length;
                cut.ProfileHeight = _Db.StEntity.Profil_height;
                cut.ProfileWidth = _Db.StEntity.Flange_width;

                cuts.Add(cut);
            }

            if (Math.Abs(_Db.StEntity.Web_endcut) > epsilon && Math.Abs(_Db.StEntity.Flange_endcut) > epsilon)
            {
                cut = new DstvCut(PartBreakType.Both, PartBreakSide.Back, _Db.StEntity.Web_endcut, _Db.StEntity.Flange_endcut);

                cut.PartLength = _Db.StEntity.Length;
                cut.ProfileHeight = _Db.StEntity.Profil_height;
                cut.ProfileWidth = _Db.StEntity.Flange_width;

                cuts.Add(cut);
            }

            return cuts;
        }

        /// <summary>
        /// Wraps every chamfer solid into one ChamferToolingSolids collection, returning null when
        /// none was made.
        /// </summary>
        private GraphicsItem GetChamferTooling()
        {
            List<GraphicsItem> tooling = GetChamferToolings();
            if (tooling == null || tooling.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.ChamferToolingSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in tooling)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.None;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// A chamfer may yield several solids; each becomes its own item, and chamfers with no
        /// solids are skipped.
        /// </summary>
        private List<GraphicsItem> GetChamferToolings()
        {
            List<DstvChamfer> chamfers = GetChamfers();
            if (chamfers == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvChamfer chamfer in chamfers)
            {
                List<SolidData> solids = chamfer.GetSolids();
                if (solids == null)
                    continue;

                if (solids.Count <= 0)
                    continue;

                foreach (SolidData solid in solids)
                {
                    GraphicsItem item = new GraphicsItem(GraphicsType.ChamferToolingSolid);

                    solid.ItemData.ObjectType = ObjectType.Part;

                    solid.ItemData.EntityType = EntityType.DstvPart;

                    solid.ItemData.Precision = PrecisionType.None;

                    item.GraphicsData = solid;

                    items.Add(item);
                }
            }

            return items;
        }
        /// <summary>
        /// Flattens the chamfers of all recorded contours into one list, in contour order; with no
        /// recorded contours the list is empty.
        /// </summary>
        private List<DstvChamfer> GetChamfers()
        {
            if (_Db == null)
                return null;

            List<DstvChamfer> chamfers = new List<DstvChamfer>();

            if (_Contours == null)
                return chamfers;

            if (_Contours.Count <= 0)
                return chamfers;

            foreach (DstvContour contour in _Contours)
            {
                List<DstvChamfer> contourChamfers = contour.GetChamfers();
                if (contourChamfers == null)
                    continue;

                if (contourChamfers.Count <= 0)
                    continue;

                foreach (DstvChamfer chamfer in contourChamfers)
                    chamfers.Add(chamfer);
            }

            return chamfers;
        }

        /// <summary>
        /// The collection is tagged with high precision while the hole solids inside it keep no
        /// precision.
        /// </summary>
        private GraphicsItem GetRealHoleTooling()
        {
            List<GraphicsItem> tooling = GetRealHoleToolings();
            if (tooling == null || tooling.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.RealHoleToolingSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in tooling)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;
            
            solids.ItemData.Precision = PrecisionType.High;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// A hole may yield several solids; each becomes its own item, and holes with no solids are
        /// skipped.
        /// </summary>
        private List<GraphicsItem> GetRealHoleToolings()
        {
            List<DstvHole> holes = GetHoles();
            if (holes == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvHole hole in holes)
            {
                List<SolidData> solids = hole.GetSolids();
                if (solids == null)
                    continue;

                if (solids.Count <= 0)
                    continue;

                foreach (SolidData solid in solids)
                {
                    GraphicsItem item = new GraphicsItem(GraphicsType.RealHoleToolingSolid);

                    solid.ItemData.ObjectType = ObjectType.Part;

                    solid.ItemData.EntityType = EntityType.DstvPart;

                    solid.ItemData.Precision = PrecisionType.None;

                    item.GraphicsData = solid;

                    items.Add(item);
                }
            }

            return items;
        }
        /// <summary>
        /// Turns each hole record into a hole description, choosing its shape from the record type
        /// and slot data, then adds marking points from the KO records when scribing is off. Slot
        /// handling writes the adjusted position and angle back into the record's own fields.
        /// </summary>
        private List<DstvHole> GetHoles()
        {
            if (_Db == null)
                return null;

            List<DstvHole> holes = new List<DstvHole>();
            DstvHole hole;

            PartPlane plane = PartPlane.Unknown;
            foreach (BoEntity data in _Db.HoleCollection)
            {
                hole = new DstvHole();

                plane = DstvHelper.GetPartPlane(data.Niv, plane);
                hole.Plane = plane;

                // Shape choice: tapping becomes a thread, a flare with a non-zero angle a cone,
                // pointing a point, and everything else a plain circle.
                hole.Geometry = PartHoleGeometry.Circle;
                if (data.Typ == DstvHoleType.TAPPING)
                    hole.Geometry = PartHoleGeometry.Spring;
                else if (data.Typ == DstvHoleType.FLARE && data.W != 0)
                    hole.Geometry = PartHoleGeometry.Cone;
                else if (data.Typ == DstvHoleType.POINTING)
                    hole.Geometry = PartHoleGeometry.Point;

                // A cone needs a plain hole on the same face within 0.01 on both coordinates; its
                // diameter becomes the second diameter. Without such a partner the hole falls back
                // to a circle.
                if (hole.Geometry == PartHoleGeometry.Cone)
                {
                    bool found = false;
                    foreach (BoEntity entity in _Db.HoleCollection)
                    {
                        if (entity.Typ != DstvHoleType.UNKNOW && entity.Typ != DstvHoleType.HOLE)
                            continue;

                        if (entity.Niv != data.Niv)
                            continue;

                        if (Math.Abs(data.X - entity.X) >= 0.01)
                            continue;

                        if (Math.Abs(data.Y - entity.Y) >= 0.01)
                            continue;

                        found = true;
                        hole.Diameter2 = entity.D;
                        break;
                    }
                    if (!found)
                        hole.Geometry = PartHoleGeometry.Circle;
                }

                // Slot sizes are only applied when the record is marked as a slot and has a
                // positive length or width.
                if (data.Slot == DstvSlotType.SLOT)
                {
                    if (data.B > 0 || data.H > 0)
                    {
                        // A slot given only by its height is turned into a length-only slot
                        // rotated by 90 degrees: B = 0, H = 30, W = 0 becomes B = 30, H = 0, W =
                        // 90.
                        if (data.B == 0)
                        {
                            data.B = data.H;
                            data.H = 0;
                            data.W += 90;
                        }

                        // The position is moved half the length along the slot angle; with B = 40,
                        // W = 0 and X = 100, X becomes 120.
                        data.X += data.B / 2 * Math.Cos(data.W * Math.PI / 180);

                        data.Y += data.B / 2 * Math.Sin(data.W * Math.PI / 180);

                        hole.Width = data.B;

                        if (data.H == 0)
                        {
                            // The angle sign is flipped on the back web and the top flange before
                            // it is stored.
                            if (hole.Plane == PartPlane.BackWeb || hole.Plane == PartPlane.TopFlange)
                                data.W *= -1;

                            hole.Geometry = PartHoleGeometry.Slotted;

                            hole.Angle = data.W;
                        }
                        else
                        {
                            // A rectangle is also moved half its height perpendicular to the
                            // angle; with B = 40, H = 20, W = 0, X = 100 and Y = 50 the centre
                            // ends at (120, 60).
                            data.X -= data.H / 2 * Math.Sin(data.W * Math.PI / 180);

                            data.Y += data.H / 2 * Math.Cos(data.W * Math.PI / 180);

                            if (hole.Plane == PartPlane.BackWeb || hole.Plane == PartPlane.TopFlange)
                                data.W *= -1;

                            hole.Geometry = PartHoleGeometry.Rectangle;

                            hole.Height = data.H;

                            hole.Angle = data.W;
                        }
                    }
                }

                // The centre uses the adjusted X and Y, so slot and rectangle shifts reach the 3D
                // point.
                hole.Center = DstvHelper.GetPoint3D(_Db.StEntity, plane, data.X, data.Y);

                hole.Diameter = data.D;

                // Holes default to the face's depth; plain holes and flares with a positive depth
                // value use that value instead.
                hole.Depth = DstvHelper.GetPointDepth(_Db.StEntity, plane);
                if (data.Typ == DstvHoleType.HOLE || data.Typ == DstvHoleType.FLARE)
                {
                    if (data.T > 0)
                        hole.Depth = data.T;
                }

                holes.Add(hole);
            }

            // With scribing off, KO records except types W and T become point holes with zero
            // diameter and a fixed depth of 3; with scribing on, the same records are drawn as
            // scribing lines instead.
            if (!_DstvFile.Options.Scribing)
            {
                foreach (KoEntity ko in _Db.KoCollection)
                {
                    if (ko.Typ == DstvContourType.W || ko.Typ == DstvContourType.T)
                        continue;

                    hole = new DstvHole();

                    plane = DstvHelper.GetPartPlane(ko.Niv, plane);
                    hole.Plane = plane;

                    hole.Geometry = PartHoleGeometry.Point;

                    hole.Center = DstvHelper.GetPoint3D(_Db.StEntity, plane, ko.X, ko.Y);

                    hole.Diameter = 0;

                    hole.Depth = 3;

                    holes.Add(hole);
                }
            }

            return holes;
        }

        /// <summary>
        /// Wraps every text mark solid into one FastMarkingToolingSolids collection tagged with low
        /// precision, while each solid inside it is tagged high.
        /// </summary>
        private GraphicsItem GetFastMarkingTooling()
        {
            List<GraphicsItem> tooling = GetFastMarkingToolings();
            if (tooling == null || tooling.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.FastMarkingToolingSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in tooling)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.Low;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Marks whose solid is null are skipped.
        /// </summary>
        private List<GraphicsItem> GetFastMarkingToolings()
        {
            List<DstvMark> marks = GetMarks();
            if (marks == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvMark mark in marks)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.FastMarkingToolingSolid);

                SolidData solid = mark.GetSolid();
                if (solid == null)
                    continue;

                solid.ItemData.ObjectType = ObjectType.Part;

                solid.ItemData.EntityType = EntityType.DstvPart;

                solid.ItemData.Precision = PrecisionType.High;

                item.GraphicsData = solid;

                items.Add(item);
            }

            return items;
        }
        /// <summary>
        /// Builds one mark per mark record, with position, angle, text and height taken directly
        /// from the record.
        /// </summary>
        private List<DstvMark> GetMarks()
        {
            if (_Db == null)
                return null;

            List<DstvMark> marks = new List<DstvMark>();

            DstvMark mark;
            PartPlane plane = PartPlane.Unknown;
            
            foreach (SiEntity si in _Db.MarkCollection)
            {
                mark = new DstvMark();
                
                plane = DstvHelper.GetPartPlane(si.Niv, plane);
                mark.Plane = plane;

                mark.Point = DstvHelper.GetPoint3D(_Db.StEntity, plane, si.X, si.Y);
                mark.Angle = si.W;
                
                mark.Text = si.Lib;
                
                mark.Height = si.H;

                marks.Add(mark);
            }

            return marks;
        }

        /// <summary>
        /// Wraps every scribing solid into one FastScribingToolingSolids collection, returning null
        /// when none was made.
        /// </summary>
        private GraphicsItem GetScribingTooling()
        {
            List<GraphicsItem> tooling = GetFastScribingToolings();
            if (tooling == null || tooling.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.FastScribingToolingSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in tooling)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.Low;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Scribings whose solid is null are skipped.
        /// </summary>
        private List<GraphicsItem> GetFastScribingToolings()
        {
            List<DstvScribing> scribings = GetScribings();
            if (scribings == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvScribing scribing in scribings)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.FastScribingToolingSolid);

                SolidData solid = scribing.GetSolid();
                if (solid == null)
                    continue;

                solid.ItemData.ObjectType = ObjectType.Part;

                solid.ItemData.EntityType = EntityType.DstvPart;

                solid.ItemData.Precision = PrecisionType.High;

                item.GraphicsData = solid;

                items.Add(item);
            }

            return items;
        }
        /// <summary>
        /// Groups KO records into scribing polylines when the scribing option is on; otherwise an
        /// empty list is returned.
        /// </summary>
        private List<DstvScribing> GetScribings()
        {
            if (_Db == null)
                return null;

            List<DstvScribing> scribings = new List<DstvScribing>();

            List<DstvPoint> points = new List<DstvPoint>();

            DstvScribing scribing;
            PartPlane plane = PartPlane.Unknown;

            if (!_DstvFile.Options.Scribing)
                return scribings;

            foreach (KoEntity ko in _Db.KoCollection)
            {
                // The ScribingKo option picks which block is drawn: KO records when true, PU
                // records when false; records of the other block are ignored entirely.
                if ((_DstvFile.Options.ScribingKo == true && ko.Block == DstvKoType.KO) || (_DstvFile.Options.ScribingKo == false && ko.Block == DstvKoType.PU))
                {
                    plane = DstvHelper.GetPartPlane(ko.Niv, plane);

                    // The plane is updated before the type filter, so skipped records still change
                    // the plane used by later points.
                    if (ko.Typ != DstvContourType.UNKNOW)
                        continue;

                    Point3D p = DstvHelper.GetPoint3D(_Db.StEntity, plane, ko.X, ko.Y);
                    double r = ko.R;

                    DstvPoint point = new DstvPoint(p, r);

                    points.Add(point);
                    if (points.Count <= 1)
                        continue;

                    // A polyline ends at a record marked as final once it holds at least two
                    // points, with no check that it returns to its start; points after the last
                    // final record are dropped.
                    if (ko.Fin)
                    {
                        scribing = new DstvScribing(plane, points);
                        scribings.Add(scribing);

                        points = new List<DstvPoint>();
                    }
                }
            }

            return scribings;
        }

        /// <summary>
        /// Wraps every fold solid into one FoldToolingSolids collection, returning null when none
        /// was made.
        /// </summary>
        private GraphicsItem GetFoldTooling()
        {
            List<GraphicsItem> tooling = GetFoldToolings();
            if (tooling == null || tooling.Count <= 0)
                return null;

            GraphicsItem item = new GraphicsItem(GraphicsType.FoldToolingSolids);
            SolidCollectionData solids = new SolidCollectionData();

            foreach (GraphicsItem outline in tooling)
                solids.Solids.Add(outline.GetSolidData());

            solids.ItemData.ObjectType = ObjectType.Part;

            solids.ItemData.EntityType = EntityType.DstvPart;

            solids.ItemData.Precision = PrecisionType.Low;

            item.GraphicsData = solids;

            return item;
        }
        /// <summary>
        /// Folds whose solid is null are skipped.
        /// </summary>
        private List<GraphicsItem> GetFoldToolings()
        {
            List<DstvFold> folds = GetFolds();
            if (folds == null)
                return null;

            List<GraphicsItem> items = new List<GraphicsItem>();

            foreach (DstvFold fold in folds)
            {
                GraphicsItem item = new GraphicsItem(GraphicsType.FoldToolingSolid);

                SolidData solid = fold.GetSolid();
                if (solid == null)
                    continue;

                solid.ItemData.ObjectType = ObjectType.Part;

                solid.ItemData.EntityType = EntityType.DstvPart;

                solid.ItemData.Precision = PrecisionType.High;

                item.GraphicsData = solid;

                items.Add(item);
            }

            return items;
        }
        /// <summary>
        /// Builds one fold per fold record, mapping both end points on the front web regardless of
        /// the record's face; the points carry radius 0 while the fold itself takes the record's
        /// radius and angle.
        /// </summary>
        private List<DstvFold> GetFolds()
        {
            if (_Db == null)
                return null;

            List<DstvFold> folds = new List<DstvFold>();

            DstvFold fold;

            Point3D point3d;

            DstvPoint start, end;

            foreach (KaEntity kaEntity in _Db.KaCollection)
            {
                fold = new DstvFold();

                point3d = DstvHelper.GetPoint3D(_Db.StEntity, PartPlane.FrontWeb, kaEntity.X1, kaEntity.Y1);

                Point3D endPoint3d = DstvHelper.GetPoint3D(_Db.StEntity, PartPlane.FrontWeb, kaEntity.X2, kaEntity.Y2);

                start = new DstvPoint(point3d, 0);

                end = new DstvPoint(endPoint3d, 0);

                fold.StartPoint = start;

                fold.EndPoint = end;

                fold.Radius = kaEntity.R;

                fold.Angle = kaEntity.Ang;

                folds.Add(fold);
            }

            return folds;
        }

        #endregion
    }
}
