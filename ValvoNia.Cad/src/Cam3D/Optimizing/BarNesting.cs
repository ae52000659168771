/*
 * Models one bar in a cutting nesting: cutting parameters such as saw thickness, first cut, end
 * scrap and angle limits, plus its nesting items and a single break collection. The geometric
 * members build on each other. GetEndCutLinearLocation gives the X position of the end cut, and
 * both end-cut solid builders translate the stock contour to that position. GetBarGlobalMatrix
 * walks the parent-bar chain to turn nested subbar offsets into one X translation.
 * CreateUnitaryPartsBySymmetries rewrites items that carry a symmetry so they point to real
 * mirrored part copies, and it prunes nesting parts that this bar's items no longer reference.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    /// <summary>
    /// A bar nesting whose equality covers both the base nesting data and every bar-specific
    /// setting below, and whose debugger view shows the id, type, count, nesting, stock, order and
    /// quantity.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, NestingId={this.nestingId}, StockId={this.stockId}, Order={this.order}, Quantity={this.quantity}]")]
    public sealed class BarNesting : CuttingNesting, IEquatable<BarNesting>
    {
        #region Attributi
        //BarNesting
        private BarState state;
        /// <summary>
        /// Bar-level cutting settings; they default to zero or false in the parameterless
        /// constructor and are copied field by field when cloning.
        /// </summary>
        private bool rotation;
        private UManagement uManagement;
        private double scrapLength;
        private double linearPosition;
        private string camString;
        private double firstCut;
        private double endScrap;
        private double sawThickness;
        private double cutsDistance;
        private bool sawInFirstCut;
        /// <summary>
        /// Selects how GetEndCutLinearLocation places the end cut: measured back from the stock
        /// length by FirstCut when true, or at EndScrap when false.
        /// </summary>
        private bool scrapOnLeadingEdge;
        private bool checkAngle;
        /// <summary>
        /// Default range is -90 to 90; both bounds take part in equality.
        /// </summary>
        private double angleMin;
        private double angleMax;
        /// <summary>
        /// Deep-copied through its own Clone when a BarNesting is cloned.
        /// </summary>
        private ICadGraphicsFile cadFile;
        #endregion

        #region Proprieta
        //BarNesting
        public BarState State { get { return state; } set { state = value; } }
        public bool Rotation { get { return rotation; } set { rotation = value; } }
        public UManagement UManagement { get { return uManagement; } set { uManagement = value; } }
        public double ScrapLength { get { return scrapLength; } set { scrapLength = value; } }
        public double LinearPosition { get { return linearPosition; } set { linearPosition = value; } }
        public string CamString { get { return camString; } set { camString = value; } }
        public double FirstCut { get { return firstCut; } set { firstCut = value; } }
        public double EndScrap { get { return endScrap; } set { endScrap = value; } }
        public double SawThickness { get { return sawThickness; } set { sawThickness = value; } }
        public double CutsDistance { get { return cutsDistance; } set { cutsDistance = value; } }
        public bool SawInFirstCut { get { return sawInFirstCut; } set { sawInFirstCut = value; } }
        public bool ScrapOnLeadingEdge { get { return scrapOnLeadingEdge; } set { scrapOnLeadingEdge = value; } }
        public bool CheckAngle { get { return checkAngle; } set { checkAngle = value; } }
        public double AngleMin { get { return angleMin; } set { angleMin = value; } }
        public double AngleMax { get { return angleMax; } set { angleMax = value; } }
        public ICadGraphicsFile CadFile { get { return cadFile; } set { cadFile = value; } }
        /// <summary>
        /// Builds a new list on every call, keeping only the items that are BarNestingItem and
        /// skipping others. Returns null, not an empty list, when NestingItems is null, so callers
        /// must check for null.
        /// </summary>
        public List<BarNestingItem> BarNestingItems
        {
            get
            {
                if (NestingItems != null)
                {
                    List<BarNestingItem> bni = new List<BarNestingItem>();
                    foreach (NestingItem item in NestingItems)
                    {
                        if (item is BarNestingItem)
                        {
                            bni.Add((BarNestingItem)item);
                        } 
                    }
                    return bni;
                }
                return null;
            }
        }
        public NestingBreaks NestingBreaks
        {
            get
            {
                // Looks up the first item of type NestingBreak among this nesting's items and
                // casts it to NestingBreaks.
                ICam3DItem item = GetItemByType(ItemType.NestingBreak);
                if (item != null)
                {
                    return (NestingBreaks)item;
                }
                return null;
            }
            // Replaces the existing break collection at its index, or appends it when none is
            // present, so repeated sets never add a second one.
            set
            {
                int index = GetItemIndexByType(ItemType.NestingBreak);
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }
        #endregion

        #region Costruttori
        /// <summary>
        /// Appends an empty NestingBreaks, so the NestingBreaks getter returns a collection on a
        /// freshly built bar instead of null.
        /// </summary>
        public BarNesting()
        {
            state = BarState.Default;
            rotation = false;
            scrapLength = 0;
            linearPosition = 0; 
            camString = string.Empty;
            firstCut = 0;
            endScrap = 0;
            sawThickness = 0;
            cutsDistance = 0;
            sawInFirstCut = false;
            scrapOnLeadingEdge = false;
            checkAngle = false;
            angleMin = -90;
            angleMax = 90;
            cadFile = null; 
            Add(new NestingBreaks());
        }
        /// <summary>
        /// The base constructor copies the shared nesting data. The bar-specific fields are then
        /// copied from the source, and CamString and CadFile are copied through their own Clone
        /// calls.
        /// </summary>
        public BarNesting(BarNesting clone)
            : base(clone)
        {
            state = clone.State;
            if (clone.Rotation != null) { rotation = clone.Rotation ;}
            if (clone.UManagement != null) { uManagement = clone.UManagement; }
            if (clone.ScrapLength != null) { scrapLength = clone.ScrapLength; } 
            if (clone.LinearPosition != null) { linearPosition = clone.LinearPosition; }
            // A null or empty source string leaves camString at the field's default instead of
            // cloning it.
            if (!string.IsNullOrEmpty(clone.CamString)) { camString = (string)clone.CamString.Clone(); } 
            if (clone.FirstCut != null){ firstCut = clone.FirstCut ;}
            if (clone.EndScrap != null) { endScrap = clone.EndScrap; } 
            if (clone.SawThickness != null) { sawThickness = clone.SawThickness; } 
            if (clone.CutsDistance != null) { cutsDistance = clone.CutsDistance; } 
            if (clone.SawInFirstCut != null) { sawInFirstCut = clone.SawInFirstCut; } 
            if (clone.ScrapOnLeadingEdge != null) { scrapOnLeadingEdge = clone.ScrapOnLeadingEdge; } 
            if (clone.CheckAngle != null) { checkAngle = clone.CheckAngle; } 
            if (clone.AngleMin != null) { angleMin = clone.AngleMin; } 
            if (clone.AngleMax != null) { angleMax = clone.AngleMax; }
            if (clone.CadFile != null) { cadFile = (ICadGraphicsFile)clone.CadFile.Clone(); }
       }
        /// <summary>
        /// Returns a new instance built by the copy constructor.
        /// </summary>
        public override object Clone() { return new BarNesting(this); } 
        #endregion

        #region Override Operators
        //Uguaglianza e Disuguaglianza
        public static bool operator ==(BarNesting left, BarNesting right)
        {
            // If both are null, return true.
            if ((object)left == null && (object)right == null) { return true; }
            //If left is null and right is not null return false
            if (((object)left == null) && !((object)right == null)) { return false; }
            //If left is not null and right is null return false
            if (!((object)left == null) && ((object)right == null)) { return false; }
            // return true/false by comparing the values
            if ((CuttingNesting)left == (CuttingNesting)right)
            {
                // Runs only after the base CuttingNesting comparison succeeds, and needs every bar
                // field to match. CamString is compared by value, while CadFile is compared with
                // the interface's == operator.
                return
                    left.State == right.State &&
                    left.Rotation == right.Rotation &&
                    left.UManagement == right.UManagement &&
                    left.ScrapLength == right.ScrapLength &&
                    left.LinearPosition == right.LinearPosition &&
                    left.CamString == right.CamString &&
                    left.FirstCut == right.FirstCut &&
                    left.EndScrap == right.EndScrap &&
                    left.SawThickness == right.SawThickness &&
                    left.CutsDistance == right.CutsDistance &&
                    left.SawInFirstCut == right.SawInFirstCut &&
                    left.ScrapOnLeadingEdge == right.ScrapOnLeadingEdge &&
                    left.CheckAngle == right.CheckAngle &&
                    left.AngleMin == right.AngleMin &&
                    left.AngleMax == right.AngleMax &&
                    left.CadFile == right.CadFile;
            }
            // Reached when the base nesting data differs, whatever the bar fields hold.
            return false;
        }    
        public static bool operator !=(BarNesting left, BarNesting right)
        {
            return !(left == right);
        }
        //Metodo di controllo
        public bool Equals(BarNesting other)
        {
            return this == other;
        }
        public override bool Equals(Object other)
        {
            return other is BarNesting && this == (BarNesting)other;
        }
        /// <summary>
        /// The hash comes from the base nesting only, so bar-specific fields do not change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region GetEndCutLinearLocation
        /// <summary>
        /// Returns 0 for a subbar, or when no stock or stock profile item exists. Otherwise it
        /// gives the X coordinate of the end cut. For example, with a stock length of 6000 and
        /// FirstCut 20 under ScrapOnLeadingEdge the result is 5980. Without ScrapOnLeadingEdge it
        /// is simply EndScrap.
        /// </summary>
        public double GetEndCutLinearLocation()
        {
            double endCutLinearLocation = 0;
            if (!IsSubbar)
            {
                NestingStock stock = this.GetStock();
                if (stock != null)
                {
                    var sp = stock.GetStockProfileItem();
                    if (sp != null)
                    {
                        if (ScrapOnLeadingEdge) { endCutLinearLocation = sp.Length - FirstCut; }
                        else { endCutLinearLocation = EndScrap; }
                    }
                }
            }
            return endCutLinearLocation;
        } 
        #endregion

        #region GetBarGlobalMatrix
        /// <summary>
        /// Returns the 4x4 identity when the bar has no valid Id or no owning ItemCam3D.
        /// </summary>
        public Matrix GetBarGlobalMatrix()
        {
            if (Id > -1 && ItemCam3D != null)
            {
                // Sums X offsets while climbing from this bar through GetParentBar until no parent
                // is left.
                Double accumulatoreY = 0.0;
                Int32 barId = this.Id;
                CuttingNesting tmp = this;
                while (tmp != null)
                {
                    if (tmp is BarNesting)
                    {
                        BarNesting b = (BarNesting)tmp;
                        // A bar with a negative LinearPosition adds nothing, and neither does its
                        // subbar item position.
                        if (b.LinearPosition >= 0)
                        {
                            accumulatoreY = accumulatoreY + b.LinearPosition;
                            //Recupero il riferimento al bar nesting che contiene il subbar
                            if (isSubbar && tmp.Id != barId)
                            {
                                if (b.NestingItems != null)
                                {
                                    foreach (NestingItem item in b.NestingItems)
                                    {
                                        if (item.CuttingSubbarId == barId)
                                        {
                                            BarNestingItem bi = (BarNestingItem)item;
                                            if (bi.LinearPositions != null && bi.LinearPositions.Count > 0)
                                            {
                                                // Only the first linear position of the first
                                                // matching item counts.
                                                accumulatoreY = accumulatoreY + bi.LinearPositions[0];
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Remembers the current bar so the next, outer bar can find the item that
                    // references it.
                    barId = tmp.Id;
                    tmp = tmp.GetParentBar();
                }
                // The accumulated offset is applied along X only, the bar's length axis.
                Translation3D offset = new Translation3D(new Vector3D(accumulatoreY, 0, 0));
                return offset.Matrix;
            }
            return Matrix.Identity(4);
        } 
        #endregion

        #region CreateUnitaryPartsBySymmetries
        /// <summary>
        /// Does nothing without an owning ItemCam3D. Every nesting item is cast to BarNestingItem,
        /// and virtual items are skipped.
        /// </summary>
        public void CreateUnitaryPartsBySymmetries()
        {
            if (ItemCam3D != null)
            {
                // Maps each (original part id, symmetry) pair to the nesting part id created for
                // it, so later items with the same pair reuse one mirrored copy instead of cloning
                // again.
                Dictionary<(Int32 partId, SymmetryType symmetryType), Int32> created = new Dictionary<(Int32 partId, SymmetryType symmetryType), Int32>();
                foreach (BarNestingItem bni in this.NestingItems)
                {
                    if (!bni.IsVirtualItem)
                    {
                        NestingPart np = bni.GetNestingPart();
                        Part part = np.GetPart();
                        if (bni.Symmetry != SymmetryType.None)
                        {
                            if (created.ContainsKey((part.Id, bni.Symmetry)))
                            {
                                bni.NestingPartId = created[(part.Id, bni.Symmetry)];
                            }
                            else
                            {
                                //Crea una copia draw
                                SymmetryType symmetry = bni.Symmetry;
                                // The copy is registered in the project, and the instance stored
                                // there is fetched by its new id before it is changed.
                                Part clone = part.ClonePart(false);
                                Int32 clo = ItemCam3D.AddCam3DPart(clone);
                                clone = ItemCam3D.ProjectStructure.Parts.GetItemById(clo);
                                clone.AddSymmetry(symmetry);
                                NestingPart nestingPart = (NestingPart)np.Clone();
                                // Only the item that triggers the copy has its symmetry cleared
                                // here; the mirroring now lives in the copied part.
                                bni.Symmetry = SymmetryType.None;
                                nestingPart.PartId = clone.Id;
                                created.Add((part.Id, symmetry), nestingPart.Id);
                                ItemCam3D.Optimizing.Parts.Add(nestingPart);
                                // The suffix is the part's name plus "Sym" and the symmetry enum
                                // name. Clearing and then reapplying the transformations rebuilds
                                // the copy's geometry with the added symmetry.
                                clone.Name = clone.Name + "Sym" + symmetry.ToString();
                                clone.ClearAllTransformations();
                                clone.ApplyAllTransformations();
                                bni.NestingPartId = nestingPart.Id;
                            }
                        }
                    }
                }
                // Any nesting part in the project's optimizing list whose id is not referenced by
                // one of this bar's items is removed, which drops the original parts that only
                // symmetric items used.
                List<Int32> PartsId = ItemCam3D.Optimizing.Parts.Select(p => p.Id).ToList();
                List<Int32> nestingPartsId = NestingItems.Select(ni => ni.GetNestingPart().Id).ToList();
                List<Int32> toRemove = PartsId.Except(nestingPartsId).ToList();
                if (toRemove != null && toRemove.Count > 0)
                {
                    foreach (Int32 id in toRemove)
                    {
                        ItemCam3D.Optimizing.Parts.RemoveById(id);
                    }
                }
            }
        } 
        #endregion

        #region GetNestingRemains
        /// <summary>
        /// Gathers the project's remains whose CuttingNestingId equals this bar's Id. Returns null
        /// rather than an empty collection when none match, when Id is negative, or when there is
        /// no ItemCam3D.
        /// </summary>
        internal NestingRemains GetNestingRemains()
        {
            NestingRemains items = null;
            if (Id > -1 && ItemCam3D != null)
            {
                items = new NestingRemains();
                foreach (NestingRemain item in ItemCam3D.Optimizing.NestingRemains)
                {
                    if (item.CuttingNestingId == Id) { items.Add(item); }
                }
                if (items.Count == 0) { items = null; }
            }
            return items;
        } 
        #endregion
        
        #region UpdateGraphics
        public override void UpdateGraphics()
        {
            try
            {
                // Graphics are cleared first, so a null result or an exception from the manager
                // leaves this bar with no graphics object. Exceptions are swallowed here.
                this.graphics = null;
				var graphicsObj = new BarNestingGraphicsManager(this).GetGraphicsObject()            ;
                if (graphicsObj != null)                                                            
                {                                                                                   
                    graphics = (BarNestingObject)graphicsObj;                                       
                }
            }
            catch { }
        } 
        #endregion

        #region GetEndCutSolid
        /// <summary>
        /// Subbars, a missing stock and a missing profile all return null. A profile without a real
        /// profile always gets the low-definition solid. A real profile uses the requested
        /// precision, so the default None returns null.
        /// </summary>
        public SolidData GetEndCutSolid(PrecisionType precision = PrecisionType.None)
        {
            if (!IsSubbar)
            {
                NestingStock stock = this.GetStock();
                if (stock != null)
                {
                    Profile profile = stock.GetProfile();
                    if (profile != null)
                    {
                        if (!(profile.HasRealProfile() ? true : false)) { return LowDefinitionEndSolid(); }
                        else
                        {
                            if (precision == PrecisionType.Low) { return LowDefinitionEndSolid(); }
                            else if (precision == PrecisionType.High)
                            {
                                return HighDefinitionEndSolid();
                            }
                        }
                    }
                }
            }
            return null;
        } 
        #endregion

        #region HD/LD EndSolid
        /// <summary>
        /// Builds a planar end-cut face from the profile's GetContour(true) outline. It is rounded
        /// to 0.01, shifted along X to GetEndCutLinearLocation and tagged as a yellow, non-virtual
        /// main-bar end cut carrying this bar's id.
        /// </summary>
        private SolidData HighDefinitionEndSolid()
        {
            if (!IsSubbar)
            {
                NestingStock stock = this.GetStock();
                if (stock != null)
                {
                    Profile profile = stock.GetProfile();
                    if (profile != null)
                    {
                        Face3D contour = profile.GetContour(true);
                        if (contour != null)
                        {
                            contour.Round(0.01);
                            //Contour -> Bar
                            contour.Outline.Translate(new Vector3D(GetEndCutLinearLocation(), 0, 0));
                            SolidData data = new SolidData();
                            PlanarSolid plane = new PlanarSolid(contour.Outline);
                            data.Solid = plane;
                            data.ElementData.Type = ElementType.MainBar;
                            data.ElementData.Subtype = ElementSubtype.BarEndCut;
                            data.ElementData.Precision = PrecisionType.High;
                            data.ElementData.Id = this.id;
                            data.ElementData.Color = Color.Yellow;
                            data.ElementData.IsVirtual = false;
                            return data;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same construction as the high-definition version but from GetContour(false); the
        /// resulting face sits at the same X position.
        /// </summary>
        private SolidData LowDefinitionEndSolid()
        {
            if (!IsSubbar)
            {
                NestingStock stock = this.GetStock();
                if (stock != null)
                {
                    Profile profile = stock.GetProfile();
                    if (profile != null)
                    {
                        Face3D contour = profile.GetContour(false);
                        if (contour != null)
                        {
                            // Rounding to 0.01 happens before the translation, so the shift itself
                            // is not rounded.
                            contour.Round(0.01);
                            //Contour -> Bar
                            contour.Outline.Translate(new Vector3D(GetEndCutLinearLocation(), 0, 0));
                            SolidData data = new SolidData();
                            PlanarSolid plane = new PlanarSolid(contour.Outline);
                            data.Solid = plane;
                            data.ElementData.Type = ElementType.MainBar;
                            data.ElementData.Subtype = ElementSubtype.BarEndCut;
                            // The element data precision is set to Low for the simplified contour.
                            data.ElementData.Precision = PrecisionType.Low;
                            data.ElementData.Id = this.id;
                            data.ElementData.Color = Color.Yellow;
                            data.ElementData.IsVirtual = false;
                            return data;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
