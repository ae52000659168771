/*
 * Computes one 4x4 orientation matrix for an assembly: it moves the overall bounding box so its
 * min corner sits at the origin, then turns it by quarter turns chosen from the box extents. OnRun
 * checks the assembly and calls Compute_Init, then Compute_Orientation. Compute_Init gathers
 * per-part graphics items, placement matrices, project parts and machined solids (built by
 * GetSolid) into dictionaries that share one int key. Compute_Orientation reads those dictionaries
 * to build the box and the transform. All state sits in private fields, so Compute_Init must run
 * before Compute_Orientation, and the matrix is handed back in an OrientationResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Entities;
using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using static ValvoNia.Cad.LocalSettings;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    /// <summary>
    /// Processus d'orientation d'un assemblage
    /// </summary>
    public class OrientAssemblyProcess : ApplicationProcess<OrientAssemblyProcessRunArgs, OrientAssemblyProcess.OrientationResult>
    {
        #region Members
        /// <summary>
        /// Assembly being oriented, taken from the run arguments in OnRun and read by both compute
        /// steps.
        /// </summary>
        private Assembly _Assembly;
        /// <summary>
        /// Main part of the assembly; OnRun only goes on to compute when the assembly returns one.
        /// </summary>
        private Part _MainPart;

        /// <summary>
        /// Graphics items of the parts, keyed by the same int key as the three dictionaries below;
        /// filled by Compute_Init from _Graphics.GetPartItems().
        /// </summary>
        private Dictionary<int, PartGraphics> _PartsItems;
        /// <summary>
        /// Placement transformation of every key of _PartsItems, so each key of _PartsSolid also
        /// has an entry here, which Compute_Orientation relies on when it reads _PartsMatrix[cr].
        /// </summary>
        private Dictionary<int, Matrix> _PartsMatrix;
        /// <summary>
        /// Project part looked up by item id, only for items of type Part with an id above -1.
        /// </summary>
        private Dictionary<int, Part> _CacheParts;
        /// <summary>
        /// Machined solid of each part in its own coordinates, as built by GetSolid; items whose
        /// solid comes back null get no entry and do not count toward the bounding box.
        /// </summary>
        private Dictionary<int, Solid> _PartsSolid;

        /// <summary>
        /// Preview graphics: those given in the run arguments, or else the assembly's own.
        /// </summary>
        private ProjectPreviewObject _Graphics;
        /// <summary>
        /// Output of Compute_Orientation; it stays null when Compute_Orientation stops at one of
        /// its empty-data checks, and OnRun then returns no result.
        /// </summary>
        private Matrix _Matrix;
        #endregion

        #region Properties
        /// <summary>
        /// Nom du processus
        /// </summary>
        public override string Name
        {
            // Also used as the prefix of the start and error log messages in OnRun.
            get { return "OrientAssemblyProcess"; }
        }

        /// <summary>
        /// Texte du processus
        /// </summary>
        public override string Text
        {
            get { return "Orienter les pièces d'un assemblage"; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur standard
        /// </summary>
        public OrientAssemblyProcess()
        {
            // All state stays null until OnRun fills it, so the compute steps only have data
            // during a run.
            _Assembly = null;
            _CacheParts = null;

            _MainPart = null;
            _Graphics = null;

            _PartsItems = null;
            _PartsMatrix = null;
            _PartsSolid = null;

            _Matrix = null;
        }
        #endregion

        #region Functions
        public override void Dispose()
        {
            // After the base cleanup, the references to the assembly, graphics, dictionaries and
            // matrix are dropped, so a disposed process holds none of the run data.
            base.Dispose();

            _Assembly = null;
            _MainPart = null;
            _PartsSolid = null;

            _Graphics = null;

            _PartsItems = null;
            _PartsMatrix = null;

            _CacheParts = null;

            _Matrix = null;
        }

        /// <summary>
        /// Run process
        /// </summary>
        /// <param name="param"></param>
        protected override void OnRun(RunParam<OrientAssemblyProcessRunArgs, OrientationResult> param)
        {
            OnLog(LogEventType.Information, Name + " started");
            OnStarted(Traduction.TradWord("Recherche de la pièce mère"));

            List<Part> parts = null;
            OrientationResult result = null;

            try
            {
                // A missing assembly throws here and lands in the catch below, so the caller gets
                // a logged abort and a null result instead of an exception.
                if (param.Args.Assembly == null)
                    throw new ArgumentNullException("Assemblage");

                _Assembly = param.Args.Assembly;

                // Graphics passed by the caller take priority; when none are given, Compute_Init
                // falls back to the assembly's graphics.
                if (param.Args.Graphics != null)
                    _Graphics = param.Args.Graphics;

                if (_Assembly != null)
                    parts = _Assembly.GetParts();

                // An assembly with no parts, or one without a main part, ends the run with a null
                // result and no error.
                if (parts != null && parts.Count > 0)
                {
                    _MainPart = _Assembly.GetMainPart();

                    if (_MainPart != null)
                    {
                        Compute_Init();

                        // Cancellation is checked between steps. The exception is caught by the
                        // catch below like any other, so it is logged and reported through
                        // OnAborted.
                        if (Cancel) throw new OperationCanceledException();

                        Compute_Orientation();

                        if (Cancel) throw new OperationCanceledException();

                        // _Matrix is null only when Compute_Orientation stopped on an empty-data
                        // check; once it reaches the bounding box step it holds at least the
                        // identity.
                        if (_Matrix != null)
                        {
                            result = new OrientationResult(param.Args.Assembly);
                            result.SetMatrix(_Matrix);

                            // A cancel seen here comes after the result is built, so the catch
                            // runs but the assigned result still reaches param.Result.
                            if (Cancel) throw new OperationCanceledException();
                        }
                    }
                }

             
            }
            catch (Exception exc)
            {
                OnLog(exc, "Erreur dans le processus : " + Name);
                OnAborted(exc);
            }

            // Null on every path that fails or stops before the result object is created.
            param.Result = result;
        }

        /// <summary>
        /// Initialisation
        /// </summary>
        private void Compute_Init()
        {
            // Fills the four dictionaries only when the graphics already hold entities and
            // assembly items; nothing is generated here. Otherwise the dictionaries stay null, and
            // Compute_Orientation stops at its first checks, leaving _Matrix null.
            if (_Assembly != null)
            {
                //recupere les graphics de l'assemblage si aucun
                if (_Graphics == null)
                    _Graphics = _Assembly.GetGraphics();

                if (_Graphics != null)
                {
                    //si graphiques deja genere
                    if (_Graphics.Entities != null && _Graphics.Entities.Count > 0)
                    {
                        //recupere les pieces
                        if (_Graphics.AssemblyItems != null && _Graphics.AssemblyItems.Count > 0)
                        {
                            _PartsItems = _Graphics.GetPartItems();

                            if (_PartsItems != null)
                            {
                                // Fresh dictionaries are made on each call, so data from an
                                // earlier run is not mixed in.
                                _PartsMatrix = new Dictionary<int, Matrix>();
                                _PartsSolid = new Dictionary<int, Solid>();

                                _CacheParts = new Dictionary<int, Part>();

                                //pour chaque element
                                foreach (int croot in _PartsItems.Keys)
                                {
                                    // Cancellation is also checked per item, since building solids
                                    // can be slow for large assemblies.
                                    if (Cancel) throw new OperationCanceledException();

                                    //sauvegarde la matrice de transformation
                                    if (!_PartsMatrix.ContainsKey(croot))
                                        _PartsMatrix.Add(croot, _Graphics.GetPartTransformation(croot));

                                    //recupere l'element graphique
                                    var pel = _PartsItems[croot];

                                    if (pel != null) //si element bien genere
                                    {
                                        // Items that are not parts, or that have no valid id, keep
                                        // their matrix but get no project part and no solid, so
                                        // they never count toward the box.
                                        if ((pel.Type == EntityType.Part) // c'est bien une piece
                                            && (pel.Id > -1)) //ayant un id
                                        {
                                            if (!_CacheParts.ContainsKey(croot))
                                                _CacheParts.Add(croot, _Assembly.ItemCam3D.ProjectStructure.Parts.GetItemById(pel.Id));

                                            //recupere le volume
                                            Solid oSolid = GetSolid(pel);

                                            // A null solid, either none built or an error logged
                                            // in GetSolid, leaves the part out of _PartsSolid.
                                            if (oSolid != null)
                                            {
                                                //sauvegarde le volume
                                                if (!_PartsSolid.ContainsKey(croot))
                                                    _PartsSolid.Add(croot, oSolid);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calcul des orientations
        /// </summary>
        private void Compute_Orientation()
        {
            // The box step runs only when all three dictionaries are non-empty; otherwise _Matrix
            // keeps its earlier value, which is null on a fresh run.
            if (_Assembly != null)
            {
                if (_Graphics != null)
                {
                    if (_PartsItems != null && _PartsItems.Count > 0)
                    {
                        if (_PartsMatrix != null && _PartsMatrix.Count > 0)
                        {
                            if (_PartsSolid != null && _PartsSolid.Count > 0)
                            {
                                // Set before the box is known, so a run where no solid gives a
                                // usable box still returns the identity.
                                _Matrix = Matrix.Identity(4);

                                // Sentinels: p1 starts at the largest point and p2 at the
                                // smallest, so the first merged box replaces every coordinate.
                                Point3D p1 = Geometry3D.Point3D.MaxValue;
                                Point3D p2 = Geometry3D.Point3D.MinValue;

                                foreach (var cr in _PartsSolid.Keys)
                                {
                                    if (Cancel) throw new OperationCanceledException();

                                    if (_PartsSolid[cr] != null)
                                    {
                                        // The cached solid is cloned and the clone is moved into
                                        // assembly coordinates with the part's placement matrix.
                                        // The clone is disposed in finally, so _PartsSolid keeps
                                        // the untransformed solids.
                                        var os = (Solid)_PartsSolid[cr].Clone();
                                        try
                                        {
                                            os.TransformBy(new devDept.Geometry.Transformation(_PartsMatrix[cr].ToArray()));

                                            // The box of the moved clone is axis-aligned in
                                            // assembly space, and its corners are merged into p1
                                            // and p2 coordinate by coordinate. Example: boxes
                                            // (0,0,0)-(10,5,2) and (-3,1,1)-(4,8,6) give
                                            // p1=(-3,0,0) and p2=(10,8,6).
                                            var omin = os.BoxMin;
                                            var omax = os.BoxMax;

                                            if (omin.X < p1.X)
                                                p1.X = omin.X;
                                            if (omin.Y < p1.Y)
                                                p1.Y = omin.Y;
                                            if (omin.Z < p1.Z)
                                                p1.Z = omin.Z;

                                            //calcul point max
                                            if (omax.X > p2.X)
                                                p2.X = omax.X;
                                            if (omax.Y > p2.Y)
                                                p2.Y = omax.Y;
                                            if (omax.Z > p2.Z)
                                                p2.Z = omax.Z;
                                        }
                                        finally
                                        {
                                            if (os != null)
                                                os.Dispose();
                                        }
                                    }
                                }

                                // Passes only when every coordinate of both corners has left its
                                // sentinel, which happens once at least one box has been merged;
                                // otherwise _Matrix stays the identity.
                                if (p1 != Point3D.MaxValue && p1.X != double.MaxValue && p1.Y != double.MaxValue && p1.Z != double.MaxValue
                                    && p2 != Point3D.MinValue && p2.X != double.MinValue && p2.Y != double.MinValue && p2.Z != double.MinValue)
                                {
                                    // The first step moves the box min corner to the origin; when
                                    // p1 already is the origin, this translation keeps its default
                                    // value.
                                    Translation3D p1Orig = new Translation3D();
                                    if (p1 != Geometry3D.Point3D.Origin)
                                        p1Orig = new Translation3D(new Geometry3D.Vector3D(-1 * p1));

                                    // Quarter turns are chosen below from the extents dx = p2.X -
                                    // p1.X, dy and dz; any turn left at its default is skipped in
                                    // the composition.
                                    Rotation3D orientX = new Rotation3D();
                                    Rotation3D orientY = new Rotation3D();
                                    Rotation3D orientZ = new Rotation3D();

                                    // The second translation brings the box back into positive
                                    // coordinates after a rotation has sent one side below zero.
                                    Translation3D p1Orig2 = new Translation3D();

                                    // Case where dz is strictly the largest. Example with
                                    // right-handed turns: the box (10,0,0)-(30,50,200) gives
                                    // dx=20, dy=50, dz=200. After the move to the origin, the turn
                                    // about Y sends Z onto X (0..200) and X onto -Z (-20..0).
                                    // Since dx is not above dy there is no X turn, and the shift
                                    // of dx=20 along Z gives 0..20.
                                    if (p2.Z - p1.Z > p2.X - p1.X && p2.Z - p1.Z > p2.Y - p1.Y)
                                    {
                                        orientY = new Rotation3D(Geometry3D.Vector3D.AxisY, Math.PI / 2);

                                        // When dx > dy, the X turn puts the former X extent on Y
                                        // and dy on Z, both in positive coordinates, so no second
                                        // shift is needed.
                                        if (p2.X - p1.X > p2.Y - p1.Y)
                                            orientX = new Rotation3D(Geometry3D.Vector3D.AxisX, Math.PI / 2);

                                        else
                                            p1Orig2 = new Translation3D(new Geometry3D.Vector3D(0, 0, p2.X - p1.X));
                                    }
                                    else if (p2.Y - p1.Y > p2.X - p1.X && p2.Y - p1.Y > p2.Z - p1.Z)
                                    {
                                        // Case where dy is strictly the largest. The negative turn
                                        // about Z sends Y onto X and X onto -Y, hence the shift by
                                        // dx along Y in the else branch. When dz > dx, the
                                        // negative X turn moves Z onto Y and the negative Y range
                                        // onto Z in positive values.
                                        orientZ = new Rotation3D(Geometry3D.Vector3D.AxisZ, -Math.PI / 2);

                                        if (p2.Z - p1.Z > p2.X - p1.X)
                                            orientX = new Rotation3D(Geometry3D.Vector3D.AxisX, -Math.PI / 2);

                                        else
                                            p1Orig2 = new Translation3D(new Geometry3D.Vector3D(0, p2.X - p1.X, 0));
                                    }
                                    else if (p2.Z - p1.Z > p2.Y - p1.Y)
                                    {
                                        // Reached when neither Z nor Y is strictly largest but dz
                                        // > dy. For example, with dx=100, dy=10, dz=50, the turn
                                        // moves Z onto Y and Y onto -Z, and the shift by dy=10
                                        // brings Z back to 0..10. When no case holds, X is not
                                        // shorter than the other sides and Y is not shorter than
                                        // Z, so only the first translation applies.
                                        orientX = new Rotation3D(Geometry3D.Vector3D.AxisX, -Math.PI / 2);
                                        p1Orig2 = new Translation3D(new Geometry3D.Vector3D(0, 0, p2.Y - p1.Y));
                                    }

                                    // Steps are composed in the order first translation, Y, Z, X,
                                    // second translation, each multiplied on the left of what is
                                    // built so far. Skipping identity steps leaves the product
                                    // unchanged; reordering them would change it, since the
                                    // rotations do not commute.
                                    Transformation3D transform = new Identity3D();

                                    if (!p1Orig.IsIdentity)
                                        transform = p1Orig * transform;

                                    if (!orientY.IsIdentity)
                                        transform = orientY * transform;

                                    if (!orientZ.IsIdentity)
                                        transform = orientZ * transform;

                                    if (!orientX.IsIdentity)
                                        transform = orientX * transform;

                                    if (!p1Orig2.IsIdentity)
                                        transform = p1Orig2 * transform;

                                    // Replaces the identity set earlier with the composed matrix
                                    // that OrientationResult will carry.
                                    _Matrix = transform.Matrix;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Récupère le volume d'une pièce
        /// </summary>
        /// <param name="pEl"></param>
        /// <returns></returns>
        private Solid GetSolid(PartGraphics pEl)
        {
            // Builds the part's machined solid by taking the first 3D solid of its profile and
            // then applying toolings. Plates use outline toolings and then inline cutouts; other
            // profiles use break solids and then macro solids. Only Part items with an id above -1
            // are handled; anything else returns null.
            if (pEl != null && (pEl.Type == EntityType.Part) && (pEl.Id > -1))
            {
                try
                {
                    Solid os = null;
                    // The deformed fast profile is preferred, with the plain one as fallback; the
                    // deformation state read from it decides which tooling sets a plate uses and
                    // how chamfers are applied.
                    var pgpfs = pEl.FastDeformedPartProfileSolid;
                    if (pgpfs == null)
                        pgpfs = pEl.FastPartProfileSolid;
                    var pt = pEl.GetProfileType();

                    var bDM = false;
                    if (pgpfs != null)
                        bDM = pgpfs.ItemData.Deformation == DeformationState.Deformed;

                    SolidCollectionData eesc = null;
                    SolidCollectionData eesc_ = null;
                    SolidCollectionData eesc_B = null;
                    SolidCollectionData eesc_M = null;
                    //recupere les volumes de la piece
                    if (pt == ProfileType.Plate)
                    {
                        // Deformed plates use the deformed outline and inline sets, falling back
                        // to the plain sets when those are missing.
                        if (bDM)
                        {
                            eesc = pEl.DeformedOutlineSolids;
                            if (eesc == null)
                                eesc = pEl.OutlineSolids;
                        }
                        else
                            eesc = pEl.OutlineSolids;

                        if (bDM)
                        {
                            eesc_ = pEl.DeformedInlineSolids;
                            if (eesc_ == null)
                                eesc_ = pEl.InlineSolids;
                        }
                        else
                            eesc_ = pEl.InlineSolids;
                    }
                    else
                    {
                        eesc_B = pEl.BreakSolids;
                        eesc_M = pEl.MacroSolids;
                    }

                    if (pgpfs != null)
                    {
                        if (pgpfs.Solid != null)
                        {
                            // Only the first solid of the conversion is kept. A profile with no
                            // solid, or an empty conversion, leaves os null, so no tooling is
                            // applied and null is returned.
                            var sols = pgpfs.Solid.GetSolids3D(GraphicOptions.Tolerance);
                            if (sols != null && sols.Count > 0)
                                os = sols[0];

                            if (os != null)
                            {
                                if (pt == ProfileType.Plate)
                                {
                                    if (eesc != null)
                                    {
                                        if (eesc.Solids != null && eesc.Solids.Count > 0)
                                        {
                                            // lessdM collects marking results and lessdC counts
                                            // the chamfers seen, so the n-th chamfer can be paired
                                            // with the n-th marking.
                                            List<Solid> lessdC = new List<Solid>();
                                            List<Solid> lessdM = new List<Solid>();

                                            foreach (var ess in eesc.Solids)
                                            {
                                                if (ess.Solid != null && ess.ElementData != null)
                                                {
                                                    var oExtSol = ess.Solid as ExtrudedSolid;
                                                    if (oExtSol != null)
                                                    {
                                                        var oSols = oExtSol.GetSolids3D(GraphicOptions.Tolerance);
                                                        if (oSols != null && oSols.Count > 0)
                                                        {
                                                            foreach (var o in oSols)
                                                            {
                                                                Solid os2 = null;
                                                                // A marking stores the intersection of the current
                                                                // solid with the tooling in lessdM even when it is
                                                                // null, which keeps indexes aligned; it replaces os
                                                                // only for a non-deformed part, per the check
                                                                // further down.
                                                                if (ess.ElementData.Subtype == ElementSubtype.MarkingTooling)
                                                                {
                                                                    os2 = EyeshotHelper.GetSolidByIntersection(os, o, false);
                                                                    lessdM.Add(os2);
                                                                }
                                                                else if (ess.ElementData.Subtype == ElementSubtype.ChamferTooling)
                                                                {
                                                                    // Non-deformed: the chamfer tooling solid itself
                                                                    // becomes os2. Deformed: the chamfer pairs with the
                                                                    // marking whose index equals the number of chamfers
                                                                    // already seen. Example: markings M0, M1 then
                                                                    // chamfers C0, C1, C2; C0 uses M0, C1 uses M1, and
                                                                    // C2 finds index 2 not below 2 and leaves os as is.
                                                                    // A chamfer met before any marking is skipped but
                                                                    // still counted, which shifts later pairs.
                                                                    if (!bDM)
                                                                        os2 = o;

                                                                    else if (lessdM.Count > 0)
                                                                    {
                                                                        int idx = lessdC.Count;
                                                                        if (idx < lessdM.Count)
                                                                        {
                                                                            var ess2 = lessdM[(idx)];
                                                                            os2 = EyeshotHelper.GetSolidByRemoveDifference(os, ess2, o);
                                                                        }
                                                                    }

                                                                    lessdC.Add(o);
                                                                }

                                                                // Subtypes other than marking and chamfer leave os2
                                                                // null, and a null result never replaces os, so a
                                                                // failed boolean keeps the previous solid.
                                                                if (os2 != null)
                                                                {
                                                                    if (!bDM || ess.ElementData.Subtype != ElementSubtype.MarkingTooling)
                                                                        os = os2;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (eesc_ != null)
                                    {
                                        if (eesc_.Solids != null && eesc_.Solids.Count > 0)
                                        {
                                            foreach (var ess in eesc_.Solids)
                                            {
                                                if (ess.Solid != null && ess.ElementData != null)
                                                {
                                                    var oExtSol = ess.Solid as ExtrudedSolid;
                                                    if (oExtSol != null)
                                                    {
                                                        var oSols = oExtSol.GetSolids3D(GraphicOptions.Tolerance);
                                                        if (oSols != null && oSols.Count > 0)
                                                        {
                                                            foreach (var o in oSols)
                                                            {
                                                                // Inline solids are removed one after another, each
                                                                // cut starting from the result of the previous one.
                                                                var os2 = EyeshotHelper.GetSolidByRemove(os, o);
                                                                if (os2 != null)
                                                                    os = os2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (eesc_B != null)
                                    {
                                        if (eesc_B.Solids != null && eesc_B.Solids.Count > 0)
                                        {
                                            foreach (var ess in eesc_B.Solids)
                                            {
                                                if (ess.Solid != null && ess.ElementData != null)
                                                {
                                                    var oExtSol = ess.Solid as ExtrudedSolid;
                                                    if (oExtSol != null)
                                                    {
                                                        var oSols = oExtSol.GetSolids3D(GraphicOptions.Tolerance);
                                                        if (oSols != null && oSols.Count > 0)
                                                        {
                                                            foreach (var o in oSols)
                                                            {
                                                                // Same chained removal for the break solids, then
                                                                // for the macro solids below, on non-plate profiles.
                                                                var os2 = EyeshotHelper.GetSolidByRemove(os, o);
                                                                if (os2 != null)
                                                                    os = os2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (eesc_M != null)
                                    {
                                        if (eesc_M.Solids != null && eesc_M.Solids.Count > 0)
                                        {
                                            foreach (var ess in eesc_M.Solids)
                                            {
                                                if (ess.Solid != null && ess.ElementData != null)
                                                {
                                                    var oExtSol = ess.Solid as ExtrudedSolid;
                                                    if (oExtSol != null)
                                                    {
                                                        var oSols = oExtSol.GetSolids3D(GraphicOptions.Tolerance);
                                                        if (oSols != null && oSols.Count > 0)
                                                        {
                                                            foreach (var o in oSols)
                                                            {
                                                                var os2 = EyeshotHelper.GetSolidByRemove(os, o);
                                                                if (os2 != null)
                                                                    os = os2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Null here when the profile or its 3D conversion gave no solid.
                    return os;
                }
                catch (Exception exc)
                {
                    // Any exception while building the solid is logged and gives null. Compute_Init
                    // then leaves this part out of _PartsSolid, and it is left out of the bounding box.
                    OnLog(exc, "Erreur lors du calcul du volume de la pièce : " + pEl.Id);
                }
            }

            // Reached for items that are not parts, for ids of -1 or below, and after the logged
            // error.
            return null;
        }
        #endregion


        #region Classes
        /// <summary>
        /// Classe OrientationResult
        /// </summary>
        public class OrientationResult
        {
            #region Members
            /// <summary>
            /// Assembly given at construction, exposed unchanged through the Assembly property.
            /// </summary>
            private Assembly _Assembly;
            private Matrix _Matrix;
            #endregion

            #region members
            /// <summary>
            /// Assemblage
            /// </summary>
            public Assembly Assembly
            {
                get { return _Assembly; }
            }

            /// <summary>
            /// Matrice d'orientation
            /// </summary>
            public Matrix Matrix
            {
                get { return _Matrix; }
            }
            #endregion

            #region Constructors
            /// <summary>
            /// Constructeur standard
            /// </summary>
            /// <param name="assembly"></param>
            public OrientationResult(Assembly assembly)
            {
                _Assembly = assembly;
                // Starts as the identity, so a result read before SetMatrix still holds a neutral
                // transform.
                _Matrix = Matrix.Identity(4);
            }
            #endregion

            /// <summary>
            /// Save matrix
            /// </summary>
            /// <param name="matrix"></param>
            public void SetMatrix(Matrix matrix)
            {
                // Replaces the matrix with no null check; OnRun only calls it after checking that
                // _Matrix is not null.
                _Matrix = matrix;
            }
        }
        #endregion
    }
}
