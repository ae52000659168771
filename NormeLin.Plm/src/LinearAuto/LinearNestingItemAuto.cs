/*
 * Represents one part placed on a linear nesting bar. It wraps a PartAuto and works out the part's
 * effective length, its front and back break toolings, its symmetry state (RetState) and the
 * drilling diameters it ends up with. Cut splits an item into two CutLinearNestingItemAuto halves
 * through a PartCut and records that cut on the root item returned by TopPart. When no valid split
 * exists, Cut walks back up the chain of earlier cuts and undoes them. The symmetry state is
 * chosen by GetDefaultRet when the item is created and revised later by UpdateRet, and changes are
 * published through INotifyPropertyChanged.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using Jalvavel.Fnc;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// The suppressions apply to the whole class; the IDE0079 entry appears three times.
    /// </summary>
    [SuppressMessage("CodeQuality", "IDE0079:Supprimer la suppression inutile", Justification = "<En attente>")]
    [SuppressMessage("Minor Code Smell", "S2365:Properties should not make collection or array copies", Justification = "<En attente>")]
    [SuppressMessage("Style", "IDE0060:Supprimer le paramètre inutilisé", Justification = "<En attente>")]
    [SuppressMessage("CodeQuality", "IDE0079:Supprimer la suppression inutile", Justification = "<En attente>")]
    [SuppressMessage("Major Code Smell", "S2674:The return value of \"Read\" should be used", Justification = "<En attente>")]
    [SuppressMessage("Major Bug", "S1844:The \"datatable\" variable is casted to the unrelated \"TypedTableBase<NeststkProfile_Row>\" type. The compiler would only allow a cast from an ancestor or a descendant class. A cast from an interface to unrelated class/interface throws an exception at runtime if the actual object doesn't implement the specified interface.", Justification = "<En attente>")]
    [SuppressMessage("CodeQuality", "IDE0079:Supprimer la suppression inutile", Justification = "<En attente>")]

    public class LinearNestingItemAuto : ILinearNestingItem, System.ComponentModel.INotifyPropertyChanged, OptimizeCuttingView.GroupMacro.IGroupMacroItem
    {
        /// <summary>
        /// Set only through SetIgnoreBreak, which raises a change notification only when the value
        /// actually differs.
        /// </summary>
        public bool IgnoreFrontBreak { get { return ignoreFrontBreak; } }
        public bool IgnoreBackBreak { get { return ignoreBackBreak; } }
        /// <summary>
        /// Returns 0 for every instance; the number of cuts actually made is counted by
        /// CutPartCount on the root item.
        /// </summary>
        public int CutCount { get { return 0; } }

        /// <summary>
        /// Always 0 in this class; a derived class may override it to give its own order.
        /// </summary>
        public virtual int CutPartOrder { get { return 0; } }



        /// <summary>
        /// Effective length is PCE_LEN plus a haunch correction. The correction is non-zero only
        /// when BOO_HAUNCH is 1 and the bar profile is an I; otherwise the raw PCE_LEN is returned.
        /// </summary>
        public virtual double Length
        {
            get
            {
                double deltaHaunch = 0;
                if (partAuto.NestdetRow.BOO_HAUNCH.ToInt32(0) == 1)
                {
                    if (bar != null && bar.NestDorrevikAuto != null && bar.NestDorrevikAuto.IsI())
                    {
                        double FrontFromWeb = 0;
                        // The macro name is compared in both its English and French spellings.
                        // "Interior" uses the front web angle, and any other name falls back to
                        // the back web angle.
                        if (partAuto.NestdetRow.MacroHaunch.Name == "Interior" || partAuto.NestdetRow.MacroHaunch.Name == "Intérieur")
                        {
                            FrontFromWeb = partAuto.NestdetRow.FrontWebAngle;
                        }
                        else
                            FrontFromWeb = partAuto.NestdetRow.BackWebAngle;


                        // The delta is computed from the bar profile height, the haunch macro's
                        // "Depth" parameter (passed with 0 as the default) and the web angle
                        // chosen above.
                        deltaHaunch = OptimizeCuttingView.OptimizeCuttingItem.GetDeltaHaunch(bar.NestDorrevikAuto.ProfileRow.PRF_H.ToDouble(0), partAuto.NestdetRow.MacroHaunch.Parameters["Depth"].ToDouble(0), FrontFromWeb);

                    }

                }

                return partAuto.NestdetRow.PCE_LEN.ToDouble(0) + deltaHaunch;
            }
        }

        public double Height { get { return partAuto.NestdetRow.PRF_H.ToDouble(0); } }

        public virtual NormeLin.Plm.LinearNesting.LinearNestingBreakTooling FrontBreak
        {
            get
            {
                if (this.UsableMacroHaunch() == null)
                {
                    if (partAuto.IsT() && bar != null && bar.NestDorrevikAuto.IsI())
                    {
                        return NormeLin.Plm.LinearNesting.LinearNestingBreakTooling.Unknown;
                    }
                }
                return partAuto.FrontBreak;
            }
        }

        /// <summary>
        /// Same rule as FrontBreak, applied to the back break.
        /// </summary>
        public virtual NormeLin.Plm.LinearNesting.LinearNestingBreakTooling BackBreak
        {
            get
            {
                if (this.UsableMacroHaunch() == null)
                {
                    if (partAuto.IsT() && bar != null && bar.NestDorrevikAuto.IsI())
                    {
                        return NormeLin.Plm.LinearNesting.LinearNestingBreakTooling.Unknown;
                    }
                }
                return partAuto.BackBreak;
            }
        }


        /// <summary>
        /// The setter raises PropertyChanged even when the value does not change, which is why
        /// UpdateRet assigns only when the state differs. RetState is also part of the diameter
        /// cache key.
        /// </summary>
        public PartRetState RetState { get { return retState; } set { retState = value; OnPropertyChanged("RetState"); } }

        /// <summary>
        /// Retourne la liste des diamètres qui seront effectivement percés en fonction de la position (symétrie XYZ)
        /// Exemple: le webline 1 qui est fait en X ou XY aura un decalage de position qui est fonction 
        ///- Du nombre de webline au total
        ///- De la longueur de la pièce
        ///- De la position du webline (les lignes en début de pièce n'auront pas le même positionnement que celle en milieu de pièce par exemple)
        /// </summary>
        public NormeLin.Plm.Nestdet.HoleToolList BradavanWebDiametersAfterPartSymmetry { get { return GetBradavanTrusquinsDiametersAfterPartSymmetry(PartPlane.Web, Bar.WsAuto.WsID); } }
        /// <summary>
        /// Same computation as the web variant, for the back web plane.
        /// </summary>
        public NormeLin.Plm.Nestdet.HoleToolList BradavanBackWebDiametersAfterPartSymmetry { get { return GetBradavanTrusquinsDiametersAfterPartSymmetry(PartPlane.BackWeb, Bar.WsAuto.WsID); } }
        public NormeLin.Plm.Nestdet.HoleToolList BradavanTopFlangeDiametersAfterPartSymmetry { get { return GetBradavanTrusquinsDiametersAfterPartSymmetry(PartPlane.TopFlange, Bar.WsAuto.WsID); } }
        public NormeLin.Plm.Nestdet.HoleToolList BradavanBottomFlangeDiametersAfterPartSymmetry { get { return GetBradavanTrusquinsDiametersAfterPartSymmetry(PartPlane.BottomFlange, Bar.WsAuto.WsID); } }

        /// <summary>
        /// Caches the diameter lists per (workstation id, plane, RetState), so each symmetry state
        /// gets its own entry. Nothing in this class removes entries, and IsEqualAngle is not part
        /// of the key.
        /// </summary>
        private Dictionary<Tuple<int, PartPlane, PartRetState>, Nestdet.HoleToolList> dicAfterSymmetry = new Dictionary<Tuple<int, PartPlane, PartRetState>, Nestdet.HoleToolList>();

        /// <summary>
        /// Returns the cached list when one exists for the key. Otherwise it computes the list from
        /// the part's diameters for that workstation under the current RetState and IsEqualAngle,
        /// then stores it.
        /// </summary>
        private HoleToolList GetBradavanTrusquinsDiametersAfterPartSymmetry(PartPlane partPlane, int wsId)
        {
            Tuple<int, PartPlane,PartRetState> key = new Tuple<int, PartPlane, PartRetState>(wsId, partPlane, RetState);
            if (dicAfterSymmetry.ContainsKey(key))
                return dicAfterSymmetry[key];

            var ret = TrusquinsDiameterManager.GetDiametersAfterPartSymmetry(this.PartAuto.GetTrusquinsDiameterPart(wsId), partPlane, RetState, IsEqualAngle);
            dicAfterSymmetry.Add(key, ret);
            return ret;
        }

        /// <summary>
        /// The quantity is frozen once the item has been cut: the setter throws while CutDef is
        /// set. Cut itself also refuses items whose quantity is above 1.
        /// </summary>
        public int Quantity
        {
            get { return quantity; }
            set
            {
                if (IsCut == true)
                    throw new InvalidOperationException();
                quantity = value;
                OnPropertyChanged("Quantity");
            }
        }


        public double LocationX { get { return locationX; } set { locationX = value; } }

        private double? maxCutThickness;
        /// <summary>
        /// Computed on the first read and then kept. A plasma bar passes 45 as the extra limit,
        /// while other technologies pass null, so a later change of bar techno does not refresh the
        /// stored value.
        /// </summary>
        public double MaxCutThickness
        {
            get
            {
                if (maxCutThickness == null)
                    maxCutThickness = CamHelper.GetMaxCutThickness(partAuto.NestdetRow.GetManager().Cam, partAuto.NestdetRow.MaxProfileThickness, bar.TechnoBar == WksCuttingTechno.Plasma ? 45 : (double?)null);
                return maxCutThickness.Value;
            }
        }






        public PartAuto PartAuto { get { return  partAuto; }set { partAuto = value; } }
        /// <summary>
        /// Raises a change notification only when the flange actually changes.
        /// </summary>
        public ValvoNia.Base.Enums.Flange Flange { get { return flange; } set { if (flange != value) { flange = value; OnPropertyChanged("Flange"); } } }

        /// <summary>
        /// Both properties give neutral values (null and false) unless the nestdet row exists and
        /// the bar profile is an I. HaunchEnable then reads BOO_HAUNCH as a boolean, with false as
        /// the default.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Toolings.PartMacro MacroHaunch { get { return partAuto.NestdetRow != null && bar.NestDorrevikAuto != null && bar.NestDorrevikAuto.IsI() ? partAuto.NestdetRow.MacroHaunch : null; } }
        public bool HaunchEnable { get { return partAuto.NestdetRow != null && bar.NestDorrevikAuto != null && bar.NestDorrevikAuto.IsI() ? partAuto.NestdetRow.BOO_HAUNCH.ToBoolean(false) : false; } }

        public LinearNestingBarAuto Bar
        {
            get { return bar; }
            set { bar = value; }
        }

        public int NbMacroIndetermine { get { return partAuto.NbMacroIndetermine; } }
        public int NbMacroPlasma { get { return partAuto.NbMacroPlasma; } }
        public int NbMacroOxycoupage { get { return partAuto.NbMacroOxycoupage; } }

        /// <summary>
        /// Plain stored value; the IGroupMacroItem.Delta view maps 0 to and from null.
        /// </summary>
        public double ItemNotch
        {
            get
            {
                return notch;
            }
            set
            {
                notch = value;
            }
        }
        public double ItemNotchAuto { get { return deltaAuto; } set { deltaAuto = value; } }
        public string PCE_NAM { get { return partAuto.PCE_NAM; } }
        public string COM_NAM { get { return partAuto.NestdetRow.COM_NAM.ToString(); } }
        public double PCE_LEN { get { return partAuto.NestdetRow.PCE_LEN.ToDouble(0); } }
        public AlveolBeamDefinition AlveolBeamDefinition { get { return partAuto.NestdetRow != null ? partAuto.NestdetRow.AlveolBeamDefinition : null; } }

        public ValvoNia.Base.Enums.StateAuto CommonCut { get { return commonCut; } set { commonCut = value; } }

        /// <summary>
        /// An item counts as cut exactly while CutDef holds a PartCut. Cut sets it, and undoing a
        /// failed chain of cuts clears it on the parent items.
        /// </summary>
        public bool IsCut { get { return CutDef != null; } }

        int quantity = 1;
        PartRetState retState;
        double locationX;
        Flange flange = Flange.None;
        LinearNestingBarAuto bar;
        double notch;
        double deltaAuto;
        StateAuto commonCut = StateAuto.None;

        public PartCut CutDef
        {
            get
            {
                return cut;
            }
            private set
            {
                cut = value;
            }
        }

        PartCut cut;

        /// <summary>
        /// Copies the part, flange, quantity, symmetry and common-cut state onto a new bar. Notch,
        /// location, ignore flags, IsEqualAngle, cuts and the diameter cache are not copied, and
        /// the copy gets a fresh Guid.
        /// </summary>
        public LinearNestingItemAuto(LinearNestingBarAuto bar, LinearNestingItemAuto linearNestingItemAuto)
        {
            partAuto = linearNestingItemAuto.PartAuto;
            this.bar = bar;
            Flange = linearNestingItemAuto.Flange;
            // Goes through the Quantity setter, which cannot throw here because the new item has
            // no CutDef yet.
            Quantity = linearNestingItemAuto.Quantity;
            RetState = linearNestingItemAuto.RetState;
            CommonCut = linearNestingItemAuto.CommonCut;
        }


        /// <summary>
        /// RetState keeps its default value here; CreateNewItem applies the default symmetry
        /// afterwards.
        /// </summary>
        public LinearNestingItemAuto(LinearNestingBarAuto bar, PartAuto partAuto)
        {
            this.partAuto = partAuto;
            this.bar = bar;

        }


        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Brings RetState back in line with the symmetries the row currently allows on this bar
        /// (R90 and U management).
        /// </summary>
        public void UpdateRet()
        {
            var newRet = RetState;

            if (partAuto.NestdetRow.SymetrieNotForced(bar.R90, NestingType.Linear, bar.UManagement) == false)
            {
                // With no symmetry yet, the first allowed one is taken, tested in the order X,
                // then Y, then XY.
                if (newRet == PartRetState.None)
                {
                    //test sur sens X
                    if (partAuto.NestdetRow.AutoSymetrieX(bar.R90, bar.UManagement))
                        newRet = PartRetState.X;

                    if (newRet == PartRetState.None && partAuto.NestdetRow.AutoSymetrieY(bar.R90, bar.UManagement))
                        newRet = PartRetState.Y;

                    if (newRet == PartRetState.None && partAuto.NestdetRow.AutoSymetrieXY(bar.R90, bar.UManagement))
                        newRet = PartRetState.XY;

                }
                else
                {
                    // An existing symmetry is downgraded step by step while it is not allowed. For
                    // example, with XY set, XY refused and Y allowed, the result is Y. If Y is
                    // also refused and X is allowed, the result becomes X, and only if X is
                    // refused too does it fall to None.
                    if (newRet == PartRetState.XY && partAuto.NestdetRow.AutoSymetrieXY(bar.R90, bar.UManagement) == false)
                        newRet = PartRetState.Y;
                    if (newRet == PartRetState.Y && partAuto.NestdetRow.AutoSymetrieY(bar.R90, bar.UManagement) == false)
                        newRet = PartRetState.X;
                    if (newRet == PartRetState.X && partAuto.NestdetRow.AutoSymetrieX(bar.R90, bar.UManagement) == false)
                        newRet = PartRetState.None;
                }

            }
            else if (
       partAuto.NestdetRow.SymetrieNotForced(bar.R90, NestingType.Linear, bar.UManagement)
       &&
       newRet != PartRetState.None
       &&
       partAuto.NestdetRow.AutoSymetrieX(bar.R90, bar.UManagement) == false
       &&
       partAuto.NestdetRow.AutoSymetrieY(bar.R90, bar.UManagement) == false
       &&
       partAuto.NestdetRow.AutoSymetrieXY(bar.R90, bar.UManagement) == false
        )
                newRet = PartRetState.None;


            // Assigns only on change, because the setter notifies unconditionally.
            if (newRet != RetState)
                RetState = newRet;
        }


        /// <summary>
        /// The root of a chain of cuts. The base class returns itself, and this is where AddCut and
        /// CutPartCount apply.
        /// </summary>
        public virtual LinearNestingItemAuto TopPart { get { return this; } }

        /// <summary>
        /// Every cut made on the root or on any of its halves, created on the first AddCut.
        /// </summary>
        List<PartCut> bradavanCut;

        public int CutPartCount { get { return bradavanCut == null ? 0 : bradavanCut.Count; } }
        public PartCut[] PartCuts { get { return bradavanCut.ToArray(); } }

        /// <summary>
        /// Only a root item may record cuts, so this throws on a CutLinearNestingItemAuto. Cut
        /// always calls it on TopPart.
        /// </summary>
        protected void AddCut(PartCut partCut)
        {
            if (this is CutLinearNestingItemAuto)
                throw new InvalidOperationException();
            if (bradavanCut == null)
                bradavanCut = new List<PartCut>();
            bradavanCut.Add(partCut);
        }

        protected void RemoveCut(PartCut partCut)
        {
            if (this is CutLinearNestingItemAuto)
                throw new InvalidOperationException();

            if (bradavanCut != null)
                bradavanCut.Remove(partCut);
        }


        /// <summary>
        /// Splits this item at cutLength and returns true only when both halves end up at least
        /// minPartLength long. It returns false when the position is too close to the start, when
        /// the item is already cut, or when the cut budget (cutCountMax, counted on TopPart) is
        /// spent.
        /// </summary>
        public bool Cut(double cutLength, double minPartLength, double weldThickness, int cutCountMax, bool fromEnd = false)
        {
            PartCut part;

            double diff;
            double halfWeldThickness = weldThickness / 2;
            // A position inside minPartLength plus half the weld thickness is rejected before
            // anything is created.
            if (cutLength <= (minPartLength + halfWeldThickness))
                return false;//Trop petit


            // With fromEnd, the distance is turned into a position measured from the start of the
            // effective Length.
            if (fromEnd == true)
                cutLength = Length - cutLength;

            if (IsCut == false)
            {

                bool cancelCut = true;
                // Only a single-quantity item can be split; this check happens only after the size
                // test has passed.
                if (Quantity > 1)
                    throw new InvalidOperationException();

                var topPart = TopPart;
                if (topPart.CutPartCount < cutCountMax)
                {
                    // The first attempt shifts the position by half the weld thickness: forward
                    // when cutting from the start, backward when cutting from the end.
                    var cutLengthPart = (fromEnd == true) ? cutLength - halfWeldThickness : cutLength + halfWeldThickness;
                    part = new PartCut(this, cutLengthPart, weldThickness, fromEnd);

                    if (part.LeftPart.Length >= minPartLength && part.RightPart.Length >= minPartLength)
                    {
                        CutDef = part;
                        topPart.AddCut(part);
                        cancelCut = false;
                    }
                    else if (part.LeftPart.Length >= minPartLength || part.RightPart.Length >= minPartLength)
                    {
                        diff = 0;
                        if (fromEnd == true)
                        {
                            if (part.LeftPart.Length < minPartLength)
                                diff = minPartLength - part.LeftPart.Length;
                            if (part.RightPart.Length < minPartLength)
                                diff = part.RightPart.Length - minPartLength;
                            cutLength += diff;
                        }
                        else
                        {
                            if (part.RightPart.Length < minPartLength)
                                diff = minPartLength - part.RightPart.Length;
                            if (part.LeftPart.Length < minPartLength)
                                diff = part.LeftPart.Length - minPartLength;
                            cutLength -= diff;
                        }

                        // The retry uses the adjusted position without the half-weld offset and
                        // must again leave both halves at or above the minimum.
                        if (cutLength >= minPartLength)
                        {
                            part = new PartCut(this, cutLength, weldThickness, fromEnd);
                            if (part.LeftPart.Length >= minPartLength && part.RightPart.Length >= minPartLength)
                            {
                                CutDef = part;
                                topPart.AddCut(part);
                                cancelCut = false;
                            }
                        }
                    }
                }


                // When the split fails on a half, the whole chain is undone: the half is withdrawn
                // from the available cut parts. Then, at each level, the parent's right half (when
                // cutting from the end) or left half is removed from its bar, the parent's cut is
                // dropped from the root list and the parent's CutDef is cleared. The walk
                // continues up while the parent is itself a half.
                if (cancelCut == true)
                {
                    var cutLinear = this as CutLinearNestingItemAuto;
                    if (cutLinear != null)
                    {
                        cutLinear.partAuto.RemoveAvailableCutPart(cutLinear, false);

                        while (cutLinear != null)
                        {
                            if (fromEnd == true)
                                cutLinear.CutDefParent.RightPart.bar.Items.Remove(cutLinear.CutDefParent.RightPart);
                            else
                                cutLinear.CutDefParent.LeftPart.bar.Items.Remove(cutLinear.CutDefParent.LeftPart);

                            topPart.RemoveCut(cutLinear.CutDefParent.Part.CutDef);
                            cutLinear.CutDefParent.Part.CutDef = null;

                            cutLinear = cutLinear.CutDefParent.Part as CutLinearNestingItemAuto;
                        }
                    }
                }
                return cancelCut == false;
            }

            return false;
        }

        /// <summary>
        /// Returns the leaf halves of the cut tree, visiting the right branch before the left at
        /// each level. It throws when called on a half, and also when called on a root that has
        /// never been cut, because that root is itself an uncut leaf.
        /// </summary>
        public CutLinearNestingItemAuto[] ListPartCut()
        {
            if (this is CutLinearNestingItemAuto)
                throw new InvalidOperationException();

            var bradavan = new List<CutLinearNestingItemAuto>();
            ListPartCutOff(this, bradavan);

            return bradavan.ToArray();
        }

        private static void ListPartCutOff(LinearNestingItemAuto part, List<CutLinearNestingItemAuto> bradavan)
        {
            if (part.IsCut == false)
            {
                if (part is CutLinearNestingItemAuto)
                    bradavan.Add((CutLinearNestingItemAuto)part);
                else
                    throw new InvalidOperationException();
            }
            else
            {
                ListPartCutOff(part.CutDef.RightPart, bradavan);
                ListPartCutOff(part.CutDef.LeftPart, bradavan);
            }
        }






        /// <summary>
        /// Stocke les ignors de faces des parties avant et arrières si il n'est pas nécessaire de réaliser les faces (utilisé uniquement lors du mode np dès la fin que la coupe est réalisée)
        /// </summary>
        /// <param name="ignoreFrontBreak"></param>
        /// <param name="ignoreBackBreak"></param>
        public void SetIgnoreBreak(bool ignoreFrontBreak, bool ignoreBackBreak)
        {
            if (this.ignoreFrontBreak != ignoreFrontBreak)
            {
                this.ignoreFrontBreak = ignoreFrontBreak;
                OnPropertyChanged("IgnoreFrontBreak");
            }
            if (this.ignoreBackBreak != ignoreBackBreak)
            {
                this.ignoreBackBreak = ignoreBackBreak;
                OnPropertyChanged("IgnoreBackBreak");
            }
        }


        /// <summary>
        /// Goes through the RetState setter, so listeners are notified and later diameter lookups
        /// use the entry for the new state.
        /// </summary>
        void OptimizeCuttingView.GroupMacro.IGroupMacroItem.SetRetState(PartRetState retState)
        {
            this.RetState = retState;
        }

        /// <summary>
        /// A notch of exactly 0 is exposed as null, and setting null stores 0. The two cases cannot
        /// be told apart.
        /// </summary>
        double? OptimizeCuttingView.GroupMacro.IGroupMacroItem.Delta
        {
            get
            {
                return this.ItemNotch == 0 ? null : (double?)this.ItemNotch;
            }
            set
            {
                if (value == null)
                    this.ItemNotch = 0;
                else
                    this.ItemNotch = value.Value;
            }
        }
        /// <summary>
        /// The id comes from PCE_ID, with 0 passed as the default for the conversion.
        /// </summary>
        int OptimizeCuttingView.GroupMacro.IGroupMacroItem.Id { get { return this.PartAuto.NestdetRow.PCE_ID.ToInt32(0); } }

        NormeLin.Plm.Cam3D.Cam3DPartRowManager OptimizeCuttingView.GroupMacro.IGroupMacroItem.GetManager()
        {
            return this.PartAuto.NestdetRow.GetManager().PartManager;
        }

        NormeLin.Plm.Nestdet.Nestdet_Row OptimizeCuttingView.GroupMacro.IGroupMacroItem.NestdetRow
        {
            get { return this.PartAuto.NestdetRow; }
        }

        /// <summary>
        /// Set internally and used in the diameter computation. Because it is not in the cache key,
        /// lists already cached keep the value that was current when they were built.
        /// </summary>
        public bool IsEqualAngle
        {
            get { return isEqualAngle; }
            internal set { isEqualAngle = value; }
        }



        bool ignoreFrontBreak;
        bool ignoreBackBreak;

        PartAuto partAuto;


        /// <summary>
        /// Generated once per instance, so the copy constructor and CreateNewItem each produce a
        /// distinct Guid.
        /// </summary>
        public Guid Guid { get { return guid; } }

        public event PropertyChangedEventHandler PropertyChanged;

        Guid guid = Guid.NewGuid();

        bool isEqualAngle;



        /// <summary>
        /// Builds an item and applies the default symmetry only when GetDefaultRet returns one;
        /// otherwise RetState keeps its default value.
        /// </summary>
        public static LinearNestingItemAuto CreateNewItem(LinearNestingBarAuto bar, PartAuto partAuto)
        {

            var item = new LinearNestingItemAuto(bar, partAuto);

            var ret = GetDefaultRet(bar, partAuto);
            if (ret != null)
                item.RetState = ret.Value;


            return item;
        }

        public static PartRetState? GetDefaultRet(LinearNestingBarAuto bar, PartAuto partAuto)
        {
            if (partAuto.SymXYAngleForced == true)
                return PartRetState.XY;

            if (partAuto.NestdetRow.SymetrieNotForced(bar.R90, NestingType.Linear, bar.UManagement) == false)
            {
                //test de la symétrie X
                if (partAuto.IsT() == false || bar.NestDorrevikAuto.IsI() == false)
                {
                    if (partAuto.NestdetRow.AutoSymetrieX(bar.R90, bar.UManagement))
                        return PartRetState.X;

                    if (partAuto.NestdetRow.AutoSymetrieY(bar.R90, bar.UManagement))
                        return PartRetState.Y;

                    if (partAuto.NestdetRow.AutoSymetrieXY(bar.R90, bar.UManagement))
                        return PartRetState.XY;
                }
            }

            return null;
        }



        /// <summary>
        /// A single split of an item: the item that was cut, the cut position, the weld thickness,
        /// the direction, and the two halves, both placed on the cut item's bar.
        /// </summary>
        [SuppressMessage("CodeQuality", "IDE0079:Supprimer la suppression inutile", Justification = "<En attente>")]
        public class PartCut
        {

            public bool FromEnd { get; private set; }
            public LinearNestingItemAuto Part { get; private set; }
            public double Length { get; private set; }
            public double WeldThickness { get; private set; }
            public CutLinearNestingItemAuto LeftPart { get; private set; }
            public CutLinearNestingItemAuto RightPart { get; private set; }

            /// <summary>
            /// The scalar fields are assigned before the halves are built, because each half
            /// receives this PartCut. The left half is built with false and the right half with
            /// true.
            /// </summary>
            public PartCut(LinearNestingItemAuto part, double length, double weldThickness, bool fromEnd)
            {
                this.FromEnd = fromEnd;
                this.Part = part;
                this.WeldThickness = weldThickness;
                this.Length = length;
                this.LeftPart = new CutLinearNestingItemAuto(this.Part.bar, this.Part, this, false);
                this.RightPart = new CutLinearNestingItemAuto(this.Part.bar, this.Part, this, true);
            }

        }
    }








}
