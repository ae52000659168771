/*
 * Builds a 3D Eyeshot scene for a part whose geometry comes from an AutoCAD CAD file held in the
 * viewport's graphics data. ReadGraphicsData fetches that DXF file and reads it if it is not yet
 * loaded. LoadGraphicsData copies the solid collections already prepared by the part's
 * IExtrudedPartEntity into the work unit's fields, taking each optional feature group only when
 * its modeling option is on. RunModeling then sets the model units and adds layers and each group
 * in a fixed order, with AddPartProfile merging outline solids into one part solid that
 * AddPartToViewport places. Loading, modeling and profile building check for cancellation between
 * steps and stop early when it is set.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Autocad;
using ValvoNia.UI;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.Autocad2D
{
    public sealed partial class PartAutocad2DWorkUnit3D : GraphicWorkUnitExtrudedCAD
    {
        #region Private fields
        /// <summary>
        /// Real hole solids held by this class itself, beside the base's fast hole solids;
        /// LoadGraphicsData fills it only when ActivateHoles is on, and InitializeData resets it to
        /// null.
        /// </summary>
        private SolidCollectionData realHoleGraphics;
        #endregion
        #region Public properties
        /// <summary>
        /// The base viewport field cast to the concrete viewport type, which gives access to the
        /// Manager options that LoadGraphicsData consults; the explicit cast throws
        /// InvalidCastException if the work unit was built with any other ViewportEyeshotCAD.
        /// </summary>
        internal PartAutocad2DViewport3D Viewport
        {
            get
            {
                return (PartAutocad2DViewport3D)this.viewport;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public PartAutocad2DWorkUnit3D(ViewportEyeshotCAD viewport)
            : base(viewport)
        {
        }
        #endregion
        #region Initialize
        protected internal override void InitializeData()
        {
            // The base reset runs first, then the field this class adds is cleared so real holes
            // from a previous part can't carry over into the next load.
            base.InitializeData();
            this.realHoleGraphics = null;
        }
        #endregion
        #region Graphics change
        /// <summary>
        /// raised when the graphics change
        /// </summary>
        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            // True exactly when one side is null and the other is not, that is a switch between
            // having graphics and having none; when both are null the method falls through and
            // reports no change.
            if ((this.graphics == null || graphics == null) && (this.graphics != null || graphics != null))
            {
                return true;
            }
            // Only two DxfPartObject instances are compared further; any other pair of non-null
            // objects reports no change.
            if ((this.graphics is DxfPartObject) && (graphics is DxfPartObject))
            { 
                DxfPartObject lw = (DxfPartObject)this.graphics;
                DxfPartObject jz = (DxfPartObject)graphics;
                // The != operator decides here; passing the same object that is already held
                // returns false, so the caller keeps the current model.
                if (lw != jz)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Work unit engineering
        /// <summary>
        /// read current graphics data configuration
        /// return TRUE if graphics data is a valid dxf file
        /// return FALSE if not a valid dxf file
        /// false is also returned when the operation was cancelled
        /// </summary>
        protected override bool ReadGraphicsData()
        {
            // The progress text is set first, then a false result from RefreshProgressBar is taken
            // as a cancellation and the read ends with false.
            this.SetProgressBarText(Traduction.TradWord("Reading profile..."));
            if (!this.RefreshProgressBar())
            {
                return false;
            }
            // Only an AutoCAD-type CadFile is accepted; missing graphics data, a missing file or
            // another file type return false without touching cadFile.
            if (this.viewport.GraphicsData != null && this.viewport.GraphicsData.CadFile != null && this.viewport.GraphicsData.CadFile.FileType == CadFileType.Autocad)
            {
                bool read = true;
                // The cast to DxfFile relies on the FileType check just above.
                DxfFile file = (DxfFile)this.viewport.GraphicsData.CadFile;
                if (!file.IsLoaded)
                {
                    // read starts true, so the result is true for a file that is already loaded
                    // and otherwise whatever Read returns.
                    read &= file.Read();
                }
                // cadFile and entityIndex are set and OnCadFileRead is raised even when Read
                // returned false; the return value is the only signal of that failure.
                base.cadFile = file;
                this.entityIndex = this.viewport.GraphicsData.Index;
                base.OnCadFileRead();
                return read;
            }
            return false;
        }
        protected override bool LoadGraphicsData()
        {
            this.SetProgressBarText(Traduction.TradWord("Loading profile..."));
            if (!this.RefreshProgressBar())
            {
                return false;
            }
            // Every nested test must hold to reach the copying: graphics of type Part, a cadFile
            // set by ReadGraphicsData that reports IsValid, graphics implementing
            // IExtrudedPartObject, and a non-null ExtrudedPartGraphics; any failing test ends in
            // the false below.
            if (this.graphics != null && this.graphics.Type == ObjectType.Part)
            {
                if (this.cadFile != null)
                {
                    if (base.cadFile.IsValid)
                    {
                        IExtrudedPartObject part = this.graphics as IExtrudedPartObject;
                        if (part != null)
                        {
                            if (part.ExtrudedPartGraphics != null)
                            {
                                if (part.ExtrudedPartGraphics != null)
                                {
                                    IExtrudedPartEntity entity = part.ExtrudedPartGraphics;
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    // From here the entity's prepared collections are copied one
                                    // by one, with a cancellation check after each. A cancel
                                    // returns false, the same result as invalid data, and leaves
                                    // the fields copied so far in place.
                                    base.error = entity.Error;
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    // The four outline collections are taken whatever the options
                                    // say, since AddPartProfile builds the part solid from the
                                    // outline lists; the groups below each depend on a modeling
                                    // option.
                                    base.frontWebOutlinesGraphics = entity.FrontWebOutlinesSolids;
                                    base.topFlangeOutlinesGraphics = entity.TopFlangeOutlinesSolids;
                                    base.bottomFlangeOutlinesGraphics = entity.BottomFlangeOutlinesSolids;
                                    base.backWebOutlinesGraphics = entity.BackWebOutlinesSolids;
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    // A disabled option leaves the matching field unchanged rather
                                    // than clearing it.
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines)
                                    {
                                        base.inlineGraphics = entity.InlineSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers)
                                    {
                                        base.chamferGraphics = entity.ChamferSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks)
                                    {
                                        base.cutGraphics = entity.BreakSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
                                    {
                                        base.foldGraphics = entity.FoldSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
                                    {
                                        base.scribingGraphics = entity.FastScribingSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    // ActivateHoles gates three assignments: the fast hole solids
                                    // here, then the real hole solids and the hole legends further
                                    // down.
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                                    {
                                        base.holeGraphics = entity.FastHoleSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                                    {
                                        // Real holes go into this class's own field rather than a
                                        // base field.
                                        this.realHoleGraphics = entity.RealHoleSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
                                    {
                                        base.markingGraphics = entity.FastMarkingSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
                                    {
                                        base.millingGraphics = entity.FastMillingSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
                                    {
                                        base.leadcutGraphics = entity.LeadcutSolids;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    if (this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                                    {
                                        base.holeLegendGraphics = entity.HoleLegends;
                                    }
                                    if (this.IsCanceled())
                                    {
                                        return false;
                                    }
                                    // true is returned only after every copy and every
                                    // cancellation check has passed.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        protected override void RunModeling()
        {
            // A false result from RefreshProgressBar stops modeling before anything is added, and
            // OnCadFileLoaded is then not raised.
            if (!this.RefreshProgressBar())
            {
                return;
            }
            if (this.viewport == null)
            {
                return;
            }
            // The file's GraphicsUnit is converted by its numeric value into Eyeshot's
            // linearUnitsType, so the two must share numbering; cadFile has to be set already, as
            // ReadGraphicsData does.
            this.viewport.ModelUnits = (linearUnitsType)Enum.ToObject(typeof(linearUnitsType), this.cadFile.GraphicsUnit);
            this.AddLayers();
            if (this.IsCanceled())
            {
                return;
            }
            // The four outline steps run before AddPartProfile, which reads the front web, back
            // web, top flange and bottom flange outline lists.
            base.AddPartFrontWebOutlines();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddPartTopFlangeOutlines();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddPartBottomFlangeOutlines();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddPartBackWebOutlines();
            if (this.IsCanceled())
            {
                return;
            }
            // AddPartProfile has to come before AddPartToViewport, which places the part, defaults
            // and unknown solids it builds.
            this.AddPartProfile();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddInlines();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddChamfers();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddCuts();
            if (this.IsCanceled())
            {
                return;
            }
            // Both hole steps run before the part is added to the viewport; scribings, markings,
            // folds, millings, leadcuts and hole legends are added after it.
            base.AddHoles();
            if (this.IsCanceled())
            {
                return;
            }
            this.AddRealHoles();
            if (this.IsCanceled())
            {
                return;
            }
            this.AddPartToViewport();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddScribings();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddMarkings();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddFolds();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddMillings();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddLeadcuts();
            if (this.IsCanceled())
            {
                return;
            }
            base.AddHoleLegends();
            if (this.IsCanceled())
            {
                return;
            }
            // Empty layers are removed only after every group has been added, and OnCadFileLoaded
            // is raised only when no cancel was seen on the way.
            base.RemoveEmptyLayers();
            if (this.IsCanceled())
            {
                return;
            }
            if (this.IsCanceled())
            {
                return;
            }
            base.OnCadFileLoaded();
        }
        /// <summary>
        /// Put the front and back web outlines on the part variable
        /// </summary>
        protected override void AddPartProfile()
        {
            // Returns when neither web list holds a solid, even if the flange lists do; in that
            // case unknown and defaults keep whatever they held before.
            if ((this.frontWebOutlines == null || this.frontWebOutlines.Count <= 0) && (this.backWebOutlines == null || this.backWebOutlines.Count <= 0))
            {
                return;
            }
            this.SetProgressBarText(Traduction.TradWord("Part modeling..."));
            if (!this.RefreshProgressBar())
            {
                return;
            }
            // unknown collects outline solids whose union with the part failed, and defaults
            // collects the LightGreen ones; both start empty on each run that gets past the checks
            // above.
            base.unknown = new List<Solid>();
            base.defaults = new List<Solid>();
            // The seed is the first entry of the first list, in the order front web, back web, top
            // flange, bottom flange, whose entry at index 0 is not LightGreen. Only index 0 of
            // each list is tested, so a list that starts with a LightGreen solid is passed over
            // even when later entries are not LightGreen.
            if ((this.frontWebOutlines != null && this.frontWebOutlines.Count > 0) && this.frontWebOutlines[0].Color != Color.LightGreen)
            {
                base.part = this.frontWebOutlines[0];
                // The seed is removed from its list so the loops below don't union it with itself.
                this.frontWebOutlines.RemoveAt(0);
            }
            else if ((this.backWebOutlines != null && this.backWebOutlines.Count > 0) && this.backWebOutlines[0].Color != Color.LightGreen)
            {
                base.part = this.backWebOutlines[0];
                this.backWebOutlines.RemoveAt(0);
            }
            else if ((this.topFlangeOutlines != null && this.topFlangeOutlines.Count > 0) && this.topFlangeOutlines[0].Color != Color.LightGreen)
            {
                base.part = this.topFlangeOutlines[0];
                this.topFlangeOutlines.RemoveAt(0);
            }
            else if ((this.bottomFlangeOutlines != null && this.bottomFlangeOutlines.Count > 0) && this.bottomFlangeOutlines[0].Color != Color.LightGreen)
            {
                base.part = this.bottomFlangeOutlines[0];
                this.bottomFlangeOutlines.RemoveAt(0);
            }
            // base.part is not cleared in this method, so when no seed was chosen any earlier
            // value stays and is merged against; when it is still null none of the loops run and
            // unknown and defaults stay empty.
            if (base.part != null)
            {
                // Merge order is top flange, front web, bottom flange, back web. Example: front [A
                // red, B LightGreen, C red], back [D red], flanges empty. A becomes the part and
                // front becomes [B, C]. B goes to defaults, and C is unioned so the part becomes
                // A∪C, or C goes to unknown if the union fails. D is then handled the same way.
                if (this.topFlangeOutlines != null && this.topFlangeOutlines.Count > 0)
                {
                    foreach (var item in this.topFlangeOutlines)
                    {
                        Solid q = null;
                        if (item.Color != Color.LightGreen)
                        {
                            // When the union reports success but returns null, the part is kept
                            // and the item goes into neither list, so it is not added to the
                            // viewport later.
                            if (ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByUnion(base.part, item, out q, false))
                            {
                                if (q != null)
                                {
                                    base.part = q;
                                }
                            }
                            else
                            {
                                base.unknown.Add(item);
                            }
                        }
                        else
                        {
                            base.defaults.Add(item);
                        }
                        // A cancel inside any loop returns with the part only partly merged and
                        // the lists only partly filled.
                        if (this.IsCanceled())
                        {
                            return;
                        }
                    }
                }
                if (this.frontWebOutlines != null && this.frontWebOutlines.Count > 0)
                {
                    foreach (var item in this.frontWebOutlines)
                    {
                        Solid q = null;
                        if (item.Color != Color.LightGreen)
                        {
                            if (ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByUnion(base.part, item, out q, false))
                            {
                                if (q != null)
                                {
                                    base.part = q;
                                }
                            }
                            else
                            {
                                base.unknown.Add(item);
                            }
                        }
                        else
                        {
                            base.defaults.Add(item);
                        }
                        if (this.IsCanceled())
                        {
                            return;
                        }
                    }
                }
                if (this.bottomFlangeOutlines != null && this.bottomFlangeOutlines.Count > 0)
                {
                    foreach (var item in this.bottomFlangeOutlines)
                    {
                        Solid q = null;
                        if (item.Color != Color.LightGreen)
                        {
                            if (ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByUnion(base.part, item, out q, false))
                            {
                                if (q != null)
                                {
                                    base.part = q;
                                }
                            }
                            else
                            {
                                base.unknown.Add(item);
                            }
                        }
                        else
                        {
                            base.defaults.Add(item);
                        }
                        if (this.IsCanceled())
                        {
                            return;
                        }
                    }
                }
                if (this.backWebOutlines != null && this.backWebOutlines.Count > 0)
                {
                    foreach (var item in this.backWebOutlines)
                    {
                        Solid q = null;
                        if (item.Color != Color.LightGreen)
                        {
                            if (ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByUnion(base.part, item, out q, false))
                            {
                                if (q != null)
                                {
                                    base.part = q;
                                }
                            }
                            else
                            {
                                base.unknown.Add(item);
                            }
                        }
                        else
                        {
                            base.defaults.Add(item);
                        }
                        if (this.IsCanceled())
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Put all the outlines on the viewport
        /// </summary>
        protected override void AddPartToViewport()
        {
            if (base.part != null)
            {
                // The part solid goes onto the "Profile3D" layer, added through
                // multiThreading.InvokeMethod rather than directly on the calling thread.
                this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                {
                    this.viewport.Entities.Add(base.part, "Profile3D");
                }));
            }
            if (this.IsCanceled())
            {
                return;
            }
            if (base.defaults != null && base.defaults.Count > 0)
            {
                foreach (var item in base.defaults)
                {
                    // byEntity makes each solid show its own color, so LightGreen defaults stay
                    // distinguishable from unknown solids on the shared "Profile3D_Outline" layer.
                    item.ColorMethod = colorMethodType.byEntity;
                    // In C# each foreach iteration has its own item variable, so every delegate
                    // adds the solid of its own iteration.
                    this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                    {
                        this.viewport.Entities.Add(item, "Profile3D_Outline");
                    }));
                }
            }
            if (this.IsCanceled())
            {
                return;
            }
            if (base.unknown != null && base.unknown.Count > 0)
            {
                foreach (var item in base.unknown)
                {
                    // Solids whose union failed are shown as separate entities on the outline
                    // layer instead of being dropped from the scene.
                    item.ColorMethod = colorMethodType.byEntity;
                    this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                    {
                        this.viewport.Entities.Add(item, "Profile3D_Outline");
                    }));
                }
            }
            this.IsCanceled();
        }
        #endregion
    }
}
