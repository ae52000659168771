/*
 * Holds parts waiting to be nested as a list of groups, each group a PartAutoCollection tied to
 * one WsAuto, so that parts in a group can be cut together. SetPartAutoInPartAutoCollection is the
 * entry point: it scans the groups in order for one on the same WsAuto whose first part matches
 * the new part on PNT_ID, TRT_ID, PartFinished, Priority and break rules. It then hands the part
 * to AddPartAutoInPartAutoCollection, which either merges it into a matching existing part or
 * appends it, and when no group fits a new one is created. As quantities are consumed,
 * EpurePartAutoCollection drops parts with no remaining quantity and any empty groups, and prunes
 * the caller's sets of piece ids and tools in progress. The sort methods order each group and then
 * the groups themselves, and the lookup and count methods walk groups and parts in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using WsType = ValvoNia.Base.WorkstationType.WsType;
using Math = System.Math;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Each element is one group. The first part of a group (index 0) is the reference that new
    /// parts are compared against in SetPartAutoInPartAutoCollection, so the order inside a group
    /// affects placement.
    /// </summary>
    public class ProfilePartAutoCollection:List<PartAutoCollection>,ICloneable
    {
        /// <summary>
        /// Set only by the constructor that takes it; the parameterless constructor leaves it null,
        /// and Clone passes this same instance to the copy.
        /// </summary>
        private TypePartCollection _typeCollection;
        /// <summary>
        /// Forwarded to every group's SortByLength call by both length sorts; placement and purging
        /// do not read it.
        /// </summary>
        private bool _repereMax;

        #region Property


        public TypePartCollection TypeCollection
        {
            get { return _typeCollection; }
        }

        public bool RepereMax
        {
            get { return _repereMax; }
            set { _repereMax = value; }
        }

        #endregion

        #region constructeurs

        public ProfilePartAutoCollection()
        {
            
        }

        public ProfilePartAutoCollection(TypePartCollection type)
        {
            _typeCollection = type;
        }

        #endregion

        #region methods

        #region methods publics
        /// <summary>
        /// Builds a new collection with the same TypePartCollection instance, copies RepereMax and
        /// adds a Clone of each group in the same order. Adding or removing groups on the copy
        /// leaves this list unchanged; how deep each group's copy goes depends on
        /// PartAutoCollection.Clone.
        /// </summary>
        public object Clone()
        {
            var result = new ProfilePartAutoCollection(_typeCollection);
            result.RepereMax = RepereMax;

            foreach (var item in this)
            {
                result.Add((PartAutoCollection)item.Clone());
            }

            return result;
        }

        /// <summary>
        /// Sorts inside each group first, passing RepereMax, then reorders the groups with
        /// PartAutoCollectionComparerLength. List.Sort is not stable, so groups the comparer treats
        /// as equal may change relative order.
        /// </summary>
        public void SortByLength()
        {
            foreach (var item in this)
            {
                item.SortByLength(_repereMax);
            }

            this.Sort(new PartAutoCollectionComparerLength());
        }

        /// <summary>
        /// Same two-level sort as SortByLength, but lengthBar goes both to each group's sort and to
        /// the group comparer through LengthBar, which must be set before Sort is called.
        /// </summary>
        public void SortByCategoryLength(double lengthBar)
        {
            foreach (var item in this)
            {
                item.SortByLength(lengthBar, _repereMax);
            }

            var comparerLength = new PartAutoCollectionComparerLength();

            comparerLength.LengthBar = lengthBar;
            this.Sort(comparerLength);
        }

        /// <summary>
        /// Only reorders the parts within each group with PartAutoComparerQtyAscLength; the order
        /// of the groups themselves is left as it was.
        /// </summary>
        public void SortByQtyAscLength()
        {
            foreach (var item in this)
            {
                item.Sort(new PartAutoComparerQtyAscLength());
            }
        }

        /// <summary>
        /// Sorts each group for the given workstation, then sorts the groups with a
        /// PartAutoCollectionComparerPacket given the same wsId and linearAuto, so both levels use
        /// one context.
        /// </summary>
        public void SortForPacket(LinearAuto linearAuto, int wsId)
        {
            foreach (var item in this)
            {
                item.SortForPacket(linearAuto, wsId);
            }

            var comparerPacket = new PartAutoCollectionComparerPacket();

            comparerPacket.WsId = wsId;
            comparerPacket.LinerAuto = linearAuto;

            this.Sort(comparerPacket);
        }
        #endregion
        #region methods privé

        /// <summary>
        /// Places partAuto in the first group, in list order, that accepts it, otherwise appends a
        /// new group holding only this part, so exactly one group receives it. A group is skipped
        /// unless its WsAuto equals wsAuto and its first part passes every test that applies; a
        /// match ends the search.
        /// </summary>
        public void SetPartAutoInPartAutoCollection(PartAuto partAuto, WsAuto wsAuto, LinearParameter parameter, bool gestEquiv)
        {
            //on va regarder a quel catégory est associé le partauto passé en parametre
            //les category sont des regroupement des profiles en fonction de leurs caractère (cornière, vss, hea, etc.)

            //on parcour alors l'ensemble des liste de part auto dont les profilPartAuto de  category identique
            var categoryOk = false;

            for (var i = 0; i < Count; i++)
            {
                // An empty group of the same machine takes the part whatever its attributes, because the
                // later checks read this[i][0] and would fail on an empty list.
                if (this[i].Count == 0)
                {
                    if (wsAuto != this[i].WsAuto)
                        continue;
                    this[i].Add(partAuto);
                    categoryOk = true;
                    break;
                }

                // Groups bound to another WsAuto are passed over without any further test.
                if (wsAuto == this[i].WsAuto)
                {
                    // When Param.MebRegroupPainting is set, the group's first part must have the
                    // same PNT_ID as the new part, both read through ZeroSiNull; when it is off,
                    // PNT_ID is not compared.
                    if (!(!Param.MebRegroupPainting || this[i][0].NestdetRow.PNT_ID.ZeroSiNull() == partAuto.NestdetRow.PNT_ID.ZeroSiNull()))
                        continue;

                    // TRT_ID has to match as soon as either MebRegroupTreatment or
                    // MebTreatmentBeforeCut is set; only when both are off is it left uncompared.
                    if (!((!Param.MebRegroupTreatment && !Param.MebTreatmentBeforeCut) ||
                          this[i][0].NestdetRow.TRT_ID.ZeroSiNull() == partAuto.NestdetRow.TRT_ID.ZeroSiNull()))
                        continue;

                    // Parts whose PartFinished values differ never share a group.
                    if (this[i][0].PartFinished != partAuto.PartFinished)
                        continue;

                    // A priority mismatch has no else branch: categoryOk stays false and the loop
                    // moves on to the next group.
                    if (this[i][0].Priority.ZeroSiNull()==partAuto.Priority.ZeroSiNull())/* priority ok */
                    {
                        // A part with an AlveolBeamDefinition goes only into a group whose first
                        // part has an equal one, and is then added without the break tests below;
                        // this test runs only when the new part has a definition.
                        if (!(partAuto.NestdetRow.AlveolBeamDefinition == null))
                        {
                         // le partauto passé en parametre possede une hole Definition 
                            //on verifie que le poutre deja dans cette liste possede egalement une poutre definition 
                            if (this[i][0].NestdetRow.AlveolBeamDefinition == null)
                                continue;
                            //on verifie que cette hole definition correspond
                            if (!partAuto.NestdetRow.AlveolBeamDefinition.Equals(this[i][0].NestdetRow.AlveolBeamDefinition))
                                continue;
                            AddPartAutoInPartAutoCollection(this[i],partAuto,parameter, gestEquiv);
                            categoryOk = true;
                            break;//on sors du foreach sur categoryOk c est fait
                        }

                        #region débit oxycoupeur mandrin (mac)

                        // If either end of the new part is a Description break of type
                        // SawingMacro, the group's first part must also have such a break at one
                        // of its ends, not necessarily the same end; the part is then added
                        // without the equivalence and machine-type tests.
                        if ((partAuto.NestdetRow.FrontBreak.Type == PartBreakType.Description && partAuto.NestdetRow.FrontBreak.BreakDescription.BreakType == BreakType.SawingMacro) ||
                            (partAuto.NestdetRow.BackBreak.Type == PartBreakType.Description && partAuto.NestdetRow.BackBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                        {
                            //break est en mode mac
                            if (!((this[i][0].NestdetRow.FrontBreak.Type == PartBreakType.Description && this[i][0].NestdetRow.FrontBreak.BreakDescription.BreakType == BreakType.SawingMacro) ||
                                  (this[i][0].NestdetRow.BackBreak.Type == PartBreakType.Description && this[i][0].NestdetRow.BackBreak.BreakDescription.BreakType == BreakType.SawingMacro)))
                                continue;

                            AddPartAutoInPartAutoCollection(this[i],partAuto,parameter, gestEquiv);
                            categoryOk = true;
                            break;//on sors du foreach sur categoryOk c est fait
                        }
                            
                        //calcul des cas ou le debit en mac n est pas supporté
                        if ((this[i][0].BackBreak == partAuto.BackBreak && this[i][0].FrontBreak == partAuto.FrontBreak)
                            || (this[i][0].BackBreak == LinearNestingBreakTooling.Unknown && partAuto.FrontBreak == LinearNestingBreakTooling.Unknown && partAuto.BackBreak == this[i][0].FrontBreak)
                            || (this[i][0].FrontBreak == LinearNestingBreakTooling.Unknown
                                && partAuto.BackBreak == LinearNestingBreakTooling.Unknown
                                && partAuto.FrontBreak == this[i][0].BackBreak))
                        {
                            //ok break equivalente
                            switch (wsAuto.WsType)
                            {
                                case WsType.OxycoupageParcMachine:
                                    var countNotch1 = this[i][0].NestdetRow.GetManager().Cam.Notch.Count;
                                    var countNotch2 = partAuto.NestdetRow.GetManager().Cam.Notch.Count;
                                    // For each of NbMacroOxycoupage, NbMacroPlasma and
                                    // NbMacroIndetermine the two parts must both have none or both
                                    // have some; the numbers themselves need not match. Example: 2
                                    // and 5 pass, 0 and 3 fail.
                                    if (this[i][0].NbMacroOxycoupage == 0 && partAuto.NbMacroOxycoupage == 0)
                                    {
                                        //aucune sortie macro alors ok on place
                                    }
                                    else if (this[i][0].NbMacroOxycoupage > 0 && partAuto.NbMacroOxycoupage > 0)
                                    {
                                        //il y a des macros des deux cotes
                                    }
                                    else
                                    {
                                        //des macros d un seul cote
                                        break;
                                    }
                                    if (this[i][0].NbMacroPlasma == 0 && partAuto.NbMacroPlasma == 0)
                                    {
                                        //aucune sortie macro alors ok on place
                                    }
                                    else if (this[i][0].NbMacroPlasma > 0 && partAuto.NbMacroPlasma > 0)
                                    {
                                        //il y a des macros des deux cotes
                                    }
                                    else
                                    {
                                        //des macros d un seul cote
                                        break;
                                    }

                                    if (this[i][0].NbMacroIndetermine == 0 && partAuto.NbMacroIndetermine == 0)
                                    {
                                        //aucune sortie macro alors ok on place
                                    }
                                    else if (this[i][0].NbMacroIndetermine > 0 && partAuto.NbMacroIndetermine > 0)
                                    {
                                        //il y a des macros des deux cotes
                                    }
                                    else
                                    {
                                        //des macros d un seul cote
                                        break;
                                    }

                                    AddPartAutoInPartAutoCollection(this[i],partAuto,parameter, gestEquiv);
                                    categoryOk = true;
                                    break;//on sors du foreach sur categoryOk c est fait

                                // On this machine type only the Type of the back and front breaks
                                // must agree; macro counts are not compared.
                                case WsType.OxycoupageMandrin:
                                    //controle des types de break in et out
                                    if (this[i][0].BackBreak.Type != partAuto.BackBreak.Type)
                                        break;
                                    if (this[i][0].FrontBreak.Type != partAuto.FrontBreak.Type)
                                        break;

                                    AddPartAutoInPartAutoCollection(this[i], partAuto, parameter, gestEquiv);
                                    categoryOk = true;
                                    break;//on sors du foreach sur categoryOk c est fait

                                // Combines the two previous rules: break Types must agree and each
                                // of the three macro counts must be zero on both parts or positive
                                // on both.
                                case WsType.LaserPlasmaMandrin:
                                    //controle des types de break in et out
                                    if (this[i][0].BackBreak.Type != partAuto.BackBreak.Type)
                                        break;
                                    if (this[i][0].FrontBreak.Type != partAuto.FrontBreak.Type)
                                        break;
                                    if (this[i][0].NbMacroOxycoupage == 0 && partAuto.NbMacroOxycoupage == 0)
                                    {
                                        //aucune sortie macro alors ok on place
                                    }
                                    else if (this[i][0].NbMacroOxycoupage > 0 && partAuto.NbMacroOxycoupage > 0)
                                    {
                                        //il y a des macros des deux cotes
                                    }
                                    else
                                    {
                                        //des macros d un seul cote
                                        break;
                                    }


                                    if (this[i][0].NbMacroPlasma == 0 && partAuto.NbMacroPlasma == 0)
                                    {
                                        //aucune sortie macro alors ok on place
                                    }
                                    else if (this[i][0].NbMacroPlasma > 0 && partAuto.NbMacroPlasma > 0)
                                    {
                                        //il y a des macros des deux cotes
                                    }
                                    else
                                    {
                                        //des macros d un seul cote
                                        break;
                                    }

                                    if (this[i][0].NbMacroIndetermine == 0 && partAuto.NbMacroIndetermine == 0)
                                    {
                                        //aucune sortie macro alors ok on place
                                    }
                                    else if (this[i][0].NbMacroIndetermine > 0 && partAuto.NbMacroIndetermine > 0)
                                    {
                                        //il y a des macros des deux cotes
                                    }
                                    else
                                    {
                                        //des macros d un seul cote
                                        break;
                                    }

                                    AddPartAutoInPartAutoCollection(this[i], partAuto, parameter, gestEquiv);
                                    categoryOk = true;
                                    break;//on sors du foreach sur categoryOk c est fait

                                // Any other machine type accepts the part once priority and break
                                // equivalence have passed.
                                default:
                                    AddPartAutoInPartAutoCollection(this[i], partAuto, parameter, gestEquiv);
                                    categoryOk = true;
                                    break;
                            }
                        }

                        #endregion
                    }
                }
                // A successful add inside the switch sets categoryOk and the loop ends here, since
                // the breaks in the switch only leave the switch.
                if (categoryOk)
                    break;
            } //end for
            //si la poutre n'a pas ete placé on en cree un nouveau groupe
            if (!categoryOk)
            {
                //création d'une liste et on le met dans le profilePartAuto

                var partAutoCollection = new PartAutoCollection {WsAuto = wsAuto};
                // The new group is bound to wsAuto, so later parts for the same WsAuto can join
                // it.
                partAutoCollection.Add(partAuto);
                Add(partAutoCollection);
            }
        }


        /// <summary>
        /// Looks in collection for a part that partAuto can be merged with: the first item passing
        /// every test receives partAuto through AddPartAuto, otherwise partAuto becomes a new entry
        /// at the end of the group. An empty collection therefore always gets a plain Add.
        /// </summary>
        public void AddPartAutoInPartAutoCollection(PartAutoCollection collection, PartAuto partAuto, LinearParameter parameter, bool gestEquiv)
        {
            PartAuto partCollection = null;

            foreach (var item in collection)
            {
                // put starts true for each item and any failed test clears it; each later test is
                // guarded by put, so it is skipped once put is false.
                var put = true;
                // With CncPacket on the group's WsAuto, or with gestEquiv or parameter.CutParts,
                // no item can pass, so every part is added as its own entry.
                if (collection.WsAuto.CncPacket)
                    put = false;

                if (gestEquiv || parameter.CutParts)
                    put = false;

                // Lengths count as equal within 0.01: 6000.00 and 6000.005 (difference 0.005)
                // pass, 6000.00 and 6000.02 fail.
                if (put && Math.Abs(item.NestdetRow.PCE_LEN.ToDouble(0d) - partAuto.NestdetRow.PCE_LEN.ToDouble(0d)) > 0.01)
                    put = false;

                // WS_ID_SEC must be equal, both read with -1 as the argument to ToInt32.
                if (put && item.NestdetRow.WS_ID_SEC.ToInt32(-1) != partAuto.NestdetRow.WS_ID_SEC.ToInt32(-1))
                    put = false;

                // Priorities read through ZeroSiNull must be within 0.01 of each other.
                if (put && Math.Abs(item.Priority.ZeroSiNull() - partAuto.Priority.ZeroSiNull()) > 0.01)
                    put = false;

                // When parameter.NbRepereMaxi is positive, or when the WsAuto has CNC_REP with a
                // positive REP_MAX, only parts with the same PCE_ID are merged.
                if (put && parameter.NbRepereMaxi > 0 && partAuto.NestdetRow.PCE_ID.ToInt32(0) != item.NestdetRow.PCE_ID.ToInt32(0))
                    put = false;

                if (put && (collection.WsAuto.CNC_REP &&
                            collection.WsAuto.REP_MAX > 0 &&
                            partAuto.NestdetRow.PCE_ID.ToInt32(0) != item.NestdetRow.PCE_ID.ToInt32(0)))
                    put = false;

                // The five flags SymX, Rot, Rot90, SymY and SymXY must all be identical on both
                // parts.
                if (put &&(partAuto.NestdetRow.SymX.ToInt32(0) != item.NestdetRow.SymX.ToInt32(0) ||
                    partAuto.NestdetRow.Rot.ToInt32(0) != item.NestdetRow.Rot.ToInt32(0) ||
                    partAuto.NestdetRow.Rot90.ToInt32(0) != item.NestdetRow.Rot90.ToInt32(0) ||
                    partAuto.NestdetRow.SymY.ToInt32(0) != item.NestdetRow.SymY.ToInt32(0) ||
                    partAuto.NestdetRow.SymXY.ToInt32(0) != item.NestdetRow.SymXY.ToInt32(0)))
                    put = false;

                //gestion des orientations de trous
                if (put && (collection.WsAuto.CNC_DIA || collection.WsAuto.CNC_TRU))
                {
                    // Each of the four Bradavan diameter lists is fetched for the group's WsID and
                    // compared with CNC_TRU passed to CompareTools; a mismatch on any one of them
                    // stops the merge.
                    var wsId = collection.WsAuto.WsID;

                    if (!HoleToolList.CompareTools(partAuto.NestdetRow.BradavanWebDiameters(wsId), item.NestdetRow.BradavanWebDiameters(wsId), collection.WsAuto.CNC_TRU) ||
                        !HoleToolList.CompareTools(partAuto.NestdetRow.BradavanBackWebDiameters(wsId), item.NestdetRow.BradavanBackWebDiameters(wsId), collection.WsAuto.CNC_TRU) ||
                        !HoleToolList.CompareTools(partAuto.NestdetRow.BradavanBottomFlangeDiameters(wsId), item.NestdetRow.BradavanBottomFlangeDiameters(wsId), collection.WsAuto.CNC_TRU) ||
                        !HoleToolList.CompareTools(partAuto.NestdetRow.BradavanTopFlangeDiameters(wsId), item.NestdetRow.BradavanTopFlangeDiameters(wsId), collection.WsAuto.CNC_TRU))
                        put = false;
                }

                // When CNC_NOTCH is 2 on an OxycoupageParcMachine, BradavanNotchTool for the
                // group's WsID must be equal for both parts.
                if (put && collection.WsAuto.CNC_NOTCH.ToInt32(0) == 2 && collection.WsAuto.WsType == WsType.OxycoupageParcMachine && partAuto.NestdetRow.BradavanNotchTool(collection.WsAuto.WsID) != item.NestdetRow.BradavanNotchTool(collection.WsAuto.WsID))
                {
                    put = false;
                }

                //commun les deux gestion directe et fonction de l angle
                if (put && collection.WsAuto.CNC_NOTCH.ToInt32(0) == 3 && collection.WsAuto.SetupPossibleWs.Count > 0)
                {
                    // calcul avec les setup possible de l'itemautoColl
                    var setupWsItem1 = partAuto.NestdetRow.GetSetupWs(collection.WsAuto.CNC_NOTCH_ANGLE_CUTTING);
                    // Runs only when CNC_NOTCH is 3 and the WsAuto has at least one
                    // SetupPossibleWs; both lists come from GetSetupWs with
                    // CNC_NOTCH_ANGLE_CUTTING, and they match when their counts are equal and each
                    // entry of the first is found in the second.
                    var setupWsItem2 = item.NestdetRow.GetSetupWs(collection.WsAuto.CNC_NOTCH_ANGLE_CUTTING);
                    //en théorie si vide on ne peut pas etre grouper
                    put = setupWsItem1.Count == setupWsItem2.Count;
                    if (put)
                    {
                        foreach (var setupWs in setupWsItem1)
                        {
                            if (!setupWsItem2.Contains(setupWs))
                            {
                                put = false;
                                break;
                            }
                        }
                    }
                }

                // For parts whose PRF_CAT maps to Profilé_U_U, Profilé_UPN or Profilé_IPE,
                // UManagementAutorisation from GetItemAutorisation must be equal; the category is
                // read from partAuto only, and other categories skip this test.
                if (put &&
                    ((partAuto.NestdetRow.PRF_CAT.ToProfileCategory() == Profile_Category.Profilé_U_U)
                    || (partAuto.NestdetRow.PRF_CAT.ToProfileCategory() == Profile_Category.Profilé_UPN)
                    || (partAuto.NestdetRow.PRF_CAT.ToProfileCategory() == Profile_Category.Profilé_IPE)))
                {
                    if (partAuto.NestdetRow.GetItemAutorisation().UManagementAutorisation !=
                        item.NestdetRow.GetItemAutorisation().UManagementAutorisation)
                        put = false;
                }

                // The first passing item wins; later items are not examined.
                if (put)
                {
                    partCollection = item;
                    break;
                }
            }

            // partCollection is null when the group is empty or when no item passed.
            if (partCollection == null)
                collection.Add(partAuto);
            else
                partCollection.AddPartAuto(partAuto);
        }

        /// <summary>
        /// Walks groups and parts from last to first so that removals do not shift indexes still to
        /// be visited. Each part with RemainingQty of 0 is removed, and its PCE_ID leaves
        /// bradavanPceInProgress only when no part still in the collection carries that id; groups
        /// left empty are removed. Returns true when nothing was removed and false as soon as one
        /// part was.
        /// </summary>
        public bool EpurePartAutoCollection(HashSet<int> bradavanPceInProgress, HoleToolList bradavanToolInProgress,int? wsId=null)
        {
            var put = true;
         

            for (var j = Count - 1; j >= 0; j--)
            {
                var itemAutoCollection = this[j];
                for (var i = itemAutoCollection.Count - 1; i >= 0; i--)
                {
                    var item = itemAutoCollection[i];
                    if (item.RemainingQty == 0)
                    {
                        // The part is removed before FindPartAutoByPceId runs; otherwise the
                        // search would find this same part and the id would never leave the set.
                        itemAutoCollection.Remove(item);
                        if (FindPartAutoByPceId(item.NestdetRow.PCE_ID.ToInt32(0)) == null)
                            bradavanPceInProgress.Remove(item.NestdetRow.PCE_ID.ToInt32(0));
                        item = null;

                        if (put)
                            put = false;
                    }
                }

                // An emptied group is dropped here, whereas RemovePartAuto keeps empty groups.
                if (itemAutoCollection.Count == 0)
                {
                    Remove(itemAutoCollection);
                }
            }

            // Passing null for the tool list skips tool pruning, because EpureToolings itself
            // throws on null.
            if (bradavanToolInProgress != null)
            {
                EpureToolings(bradavanToolInProgress,wsId);
            }

            return put;
        }

        /// <summary>
        /// Keeps in bradavanToolInProgress only the tools still needed by parts with remaining quantity.
        /// When wsId is null, each part's own WS_ID is used.
        /// </summary>
        public void EpureToolings(HoleToolList bradavanToolInProgress, int? wsId)
        {
            if (bradavanToolInProgress == null)
                throw new ArgumentNullException("List tools In Progress is null");

            // Union of the tools still needed, built from every part with RemainingQty above 0
            // through GetToolList.
            HoleToolList bradavanToolToDo = new HoleToolList();

            for (var j = Count - 1; j >= 0; j--)
            {
                var itemAutoCollection = this[j];
                for (var i = itemAutoCollection.Count - 1; i >= 0; i--)
                {
                    var item = itemAutoCollection[i];
                    if (item.RemainingQty > 0)
                    {
                        bradavanToolToDo.CustomUnionWith(item.GetToolList(wsId.HasValue ? wsId.Value : item.NestdetRow.WS_ID.ToInt32(0)));
                    }
                }
            }

            // Only removes entries from bradavanToolInProgress: a needed tool not already in it is
            // not added, and a collection with no remaining quantity empties it entirely.
            bradavanToolInProgress.RemoveWhere(item => !bradavanToolToDo.Contains(item));
        }

        /// <summary>
        /// Returns the first part, in group then part order, whose NestdetRow is not different from
        /// nestdetRow under !=, or null when none matches; both loops stop at the first hit.
        /// </summary>
        public PartAuto FindPartAuto(Nestdet_Row nestdetRow)
        {
            PartAuto result = null;

            for (var i = 0; i < Count; i++)
            {
                for (var j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].NestdetRow != nestdetRow) continue;
                    result = this[i][j];
                    break;
                }
                if (result != null)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Same walk as FindPartAuto but matching on PCE_ID read through ToInt32(0);
        /// EpurePartAutoCollection relies on it to tell whether a piece id is still present.
        /// </summary>
        public PartAuto FindPartAutoByPceId(int pceId)
        {
            PartAuto result = null;

            for (var i = 0; i < Count; i++)
            {
                for (var j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].NestdetRow.PCE_ID.ToInt32(0) != pceId) continue;
                    result = this[i][j];
                    break;
                }

                if (result != null)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the WsAuto of the first group containing partAuto, or null when partAuto is in
        /// no group.
        /// </summary>
        public WsAuto GetWsAuto(PartAuto partAuto)
        {
            WsAuto result = null;

            for (var i = 0; i < Count; i++)
            {
                for (var j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j] != partAuto) continue;
                    result = this[i].WsAuto;
                    break;
                }
                if (result != null)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Removes only the first matching part and returns its group's WsAuto, or null when
        /// nothing matches. The group is kept even if it becomes empty, and
        /// SetPartAutoInPartAutoCollection will then fill it with any part for the same WsAuto.
        /// </summary>
        public WsAuto RemovePartAuto(Nestdet_Row nestdetRow)
        {
            bool remove = false;
            int indexColl = 0, indexPart = 0;

            WsAuto wsAuto = null;


            for (var i = 0; i < Count; i++)
            {
                for (var j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].NestdetRow != nestdetRow)
                        continue;

                    indexColl = i;
                    indexPart = j;
                    remove = true;
                    break;
                }

                if (remove)
                    break;
            }

            // The position is recorded first and the removal done after both loops, so the group
            // is not changed while it is being walked.
            if (remove)
            {
                wsAuto = this[indexColl].WsAuto;
                this[indexColl].Remove(this[indexColl][indexPart]);
            }

            return wsAuto;
        }

        /// <summary>
        /// Total RemainingQty over all parts of all groups, 0 when there are none. Example: one
        /// group with quantities 3 and 0 and another with 2 gives 5.
        /// </summary>
        public int GetNbPartRemaining()
        {
            return this.Sum(i1 => i1.Sum(i2 => i2.RemainingQty));
        }

        /// <summary>
        /// Counts parts with RemainingQty above 0 instead of summing them: the same example gives
        /// 2.
        /// </summary>
        public int GetNbDistinctPartRemaining()
        {
            return this.Sum(i1 => i1.Sum(i2 => i2.RemainingQty > 0 ? 1 : 0));
        }

        /// <summary>
        /// Stops at the first part with RemainingQty above 0; returns false for an empty collection
        /// or when every quantity is 0 or less.
        /// </summary>
        public bool HavePartRemaining()
        {
            bool result = false;

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < this[i].Count; j++)
                {
                    result = this[i][j].RemainingQty > 0;
                    if (result)
                        break;
                }

                if (result)
                    break;
            }

            return result;
        }
        #endregion
        #endregion
    }
}
