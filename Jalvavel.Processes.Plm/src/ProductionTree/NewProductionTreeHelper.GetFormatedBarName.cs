/*
 * Converts production-planning rows (production entities, nest bars, nest details and processing
 * tools) into factory-project objects: bar labels, per-bar part lists, machining time totals,
 * parts with supply-chain data, and bars with their profiles. These helpers read static state
 * shared by the partial class, such as prodDataManager, sspSpTable, prfFabdetTable, currentMefId
 * and three counters. Reset restores the counters, sspSpTable and currentMefId, and the counter
 * getters then hand out successive values. GetFromNestdet and GetFromNestBar also add what they
 * build to the project or batch. Progress messages go to reportProgress with a time prefix.
 */
#region Using directives

using ValvoNia.Base;
using Core = ValvoNia;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Production;
using Jalvavel.Fnc.Entity;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

#endregion Using directives

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static partial class NewProductionTreeHelper
    {
        #region Methods

        /// <summary>
        /// Chooses a label prefix from the entity type. For example, a Batch whose PDE_KEY_1 is 12
        /// gives "Lot 12". Any other type joins both keys with a hyphen, so keys 5 and 7 give
        /// "5-7".
        /// </summary>
        private static string GetFormatedBarName ( ProductionEntity entity )
        {
            switch ( entity.PDE_TYP.ToEnumType<Core.Base.Enums.ProductionEntityType>() )
            {
                case Core.Base.Enums.ProductionEntityType.Order:
                    return $"Cmd {entity.PDE_KEY_1}";

                case Core.Base.Enums.ProductionEntityType.Batch:
                    return $"Lot {entity.PDE_KEY_1}";

                case Core.Base.Enums.ProductionEntityType.Barcode:
                    return $"Bar {entity.PDE_KEY_1}";

                default:
                    return $"{entity.PDE_KEY_1}-{entity.PDE_KEY_2}";
            }
        }

        /// <summary>
        /// Barcode entities yield one BarPart with index 0, looked up by PDE_KEY_2. Order entities
        /// expand their nest detail rows into one BarPart per unit of quantity. Batch and every
        /// other type throw.
        /// </summary>
        private static List<BarPart> GetParts ( ProductionEntity productionEntity , Project factoryProject )
        {
            var barParts = new List<BarPart> ();

            var peType = productionEntity.PDE_TYP.ToEnumType<Core.Base.Enums.ProductionEntityType>();

            switch ( peType )
            {
                case Core.Base.Enums.ProductionEntityType.Barcode:

                    var itemPart = factoryProject.Parts.GetById(productionEntity.PDE_KEY_2.ToString());

                    barParts.Add(new BarPart(itemPart, 0, ""));
                    break;

                case Core.Base.Enums.ProductionEntityType.Order:
                    // Only the first row's PCE_ID is looked up. Every later row reuses this same
                    // part.
                    Part rowPart = null;

                    int peQty;
                    // A null or empty nest detail list makes an Order throw "no nestdet".
                    if ( (productionEntity.BradavanPENestdetRow != null) && (productionEntity.BradavanPENestdetRow.Count > 0) )
                    {
                        // The index keeps counting across rows. Rows with Qty 2 and 3 give indices
                        // 0, 1, 2, 3, 4.
                        int cptr = 0;

                        foreach ( PENestdetRow penestRow in productionEntity.BradavanPENestdetRow )
                        {
                            peQty = penestRow.Qty;

                            if ( rowPart == null )
                                rowPart = factoryProject.Parts.GetById(penestRow.NestdetRow.PCE_ID.ToString());

                            // A row with Qty zero or less adds nothing.
                            for ( int ctr = 0; ctr < peQty; ctr++ )
                            {
                                barParts.Add(new BarPart(rowPart, cptr, ""));
                                cptr++;
                            }
                        }
                    }
                    else
                        throw new Exception("no nestdet");
                    break;

                // Batch shares the default branch, so it throws like any unknown type.
                case Core.Base.Enums.ProductionEntityType.Batch:
                default:
                    throw new Exception("no nestdet");
            }

            return barParts;
        }

        /// <summary>
        /// Delegates to prodDataManager for the handling name of a nest bar row.
        /// </summary>
        private static string GetFormatedOption ( NestBar_Row nestBarRow ) =>
            prodDataManager.GetHandlingNameForPE ( nestBarRow );

        /// <summary>
        /// Casts the bar to ProductionEntity to reach its row, then passes that row, the entity's
        /// row and the part index to prodDataManager.
        /// </summary>
        private static string GetFormatedOption ( ProductionEntity_Bar pBar , ProductionEntity productionEntity , int partIdx ) =>
            prodDataManager.GetHandlingNameForPE ( (( ProductionEntity ) pBar).ProductionEntityRow , productionEntity.ProductionEntityRow , partIdx );

        /// <summary>
        /// Sums processing times into five totals. Each tool's TOL_COR code, read as a Usinage
        /// value, decides which total it goes to.
        /// </summary>
        private static void GetTimes ( IEnumerable<Processing_Tooling_Row> nesProcessingTools ,
                                       out Double cutTime , out Double holeTime , out Double outdsideHoleTime , out Double inscriptionTime , out Double cTime )
        {
            // Every total starts at zero, so empty input returns all zeros.
            cutTime = inscriptionTime = outdsideHoleTime = holeTime = cTime = 0;
            foreach ( var procTol in nesProcessingTools )
            {
                // Tools missing from ToolingTable are skipped.
                var processTool = prodDataManager.ProcessProductionData.ToolingTable.FindPrimaryKey(procTol.TOL_ID);

                if ( processTool != null )
                {
                    // A time of zero or less counts as -1, so each such tool lowers its total by
                    // one. A cut tool at 2.5 plus a cut tool at 0 give cutTime 1.5.
                    Double usinageTime = procTol.PCT_TIM.ToDouble() > 0 ? procTol.PCT_TIM.ToDouble() : -1.00;

                    switch ( processTool.TOL_COR.ToInt32().ToEnumType<Core.Base.Enums.Usinage>() )
                    {
                        case Core.Base.Enums.Usinage.CoupeDroite:
                            cutTime += usinageTime;
                            break;

                        case Core.Base.Enums.Usinage.Percage:
                            holeTime += usinageTime;
                            break;

                        case Core.Base.Enums.Usinage.TrouMachoire:
                            outdsideHoleTime += usinageTime;
                            break;

                        case Core.Base.Enums.Usinage.Letttrage:
                            inscriptionTime += usinageTime;
                            break;

                        case Core.Base.Enums.Usinage.CoupeSpecial:
                            cTime += usinageTime;
                            break;

                        default:
                            // Re-reads the same code for the less common kinds. Recto-verso
                            // drilling adds to holeTime, the marking, engraving and recto-verso
                            // boring kinds add to outdsideHoleTime, and any other code is ignored.
                            switch ( processTool.TOL_COR.ToInt32().ToEnumType<Core.Base.Enums.Usinage>() )
                            {
                                case Core.Base.Enums.Usinage.PercageRectoVerso:
                                    holeTime += usinageTime;
                                    break;

                                case Core.Base.Enums.Usinage.Marquage:
                                case Core.Base.Enums.Usinage.MarquageRectoVerso:
                                case Core.Base.Enums.Usinage.AlesageRectoVerso:
                                case Core.Base.Enums.Usinage.RepereGravage:
                                case Core.Base.Enums.Usinage.GravageRectoVerso:
                                    outdsideHoleTime += usinageTime;
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Part from a nest detail row, taking its quantity from the nest item row, then
        /// registers it in the project.
        /// </summary>
        private static Part GetFromNestdet ( Project factoryProject , NestItem_Row nestItemRow , Nestdet_Row nestdetRow )
        {
            Part part = null;

            Nestdet_Row ndr = nestdetRow;
            part = new Part(ndr.PCE_ID.ToString() , ndr.PCE_NAM.ToString());
            part.Contract = ndr.COM_NAM.ToString();
            part.Quantity = nestItemRow.ITM_QTY.ToInt32();
            part.Length = ndr.PCE_LEN.ToDouble();
            // PCE_PDS is scaled by 1000 before it becomes the part weight.
            part.Weight = ndr.PCE_PDS.ToDouble() * 1000;
            part.Angles.WebStartCut = ndr.FrontWebAngle;
            part.Angles.WebEndCut = ndr.BackWebAngle;
            part.Angles.FlangeStartCut = ndr.FrontFlangeAngle;
            part.Angles.FlangeEndCut = ndr.BackFlangeAngle;
            part.GrpId = ndr.GRP_ID.ToInt32();
            part.GetToolings(sspSpTable);

            // The fabrication detail table is loaded for currentMefId on first use and cached in
            // the shared field for later calls.
            if ( prfFabdetTable == null )
            {
                prfFabdetTable = Fabdet_Factory.GetByMefId(currentMefId);
            }
            // A fabrication row matches when either its trimmed PCE_ID or its trimmed PCE_NAM
            // equals the nest detail's. When several match, the first one is used.
            var fabDets = prfFabdetTable.AsEnumerable().Where(fr => { return fr.PCE_ID.ToString().Trim() == ndr.PCE_ID.ToString().Trim() || fr.PCE_NAM.ToString().Trim() == ndr.PCE_NAM.ToString().Trim(); });
            if ( fabDets.Count() > 0 )
            {
                var curentFabDet = fabDets.First();
                // A null, DBNull or empty date falls back to the current time. An empty comment
                // gives the customer id "None".
                part.SupplyChainInfo.DeliveryDate = (!curentFabDet.LMF_DAT_DLV.IsNullOrDbNull() && curentFabDet.LMF_DAT_DLV.ToString().Length > 0) ? curentFabDet.LMF_DAT_DLV.ToDateTime(true) : DateTime.Now;
                part.SupplyChainInfo.ProductionDate = (!curentFabDet.LMF_DAT_PRD.IsNullOrDbNull() && curentFabDet.LMF_DAT_PRD.ToString().Length > 0) ? curentFabDet.LMF_DAT_PRD.ToDateTime(true) : DateTime.Now;
                part.SupplyChainInfo.CustomerId = (curentFabDet.LMF_CMT.ToString().Trim().Length > 0) ? curentFabDet.LMF_CMT.ToString().Trim() : "None";
            }
            else
            {
                // With no matching row, both dates take the current time and the customer is
                // "None".
                part.SupplyChainInfo.DeliveryDate = DateTime.Now;
                part.SupplyChainInfo.ProductionDate = DateTime.Now;
                part.SupplyChainInfo.CustomerId = "None";
            }
            part.SupplyChainInfo.TruckId = ndr.NED_PRIORITY.ToInt32();
            // The part is added without checking for an existing part with the same id.
            factoryProject.Parts.Add(part);
            return part;
        }

        /// <summary>
        /// Builds a Bar for a nest bar row, creates its profile if needed, and adds it to the
        /// batch. Its display name joins i and BAR_IDT, so i = 3 and BAR_IDT 10 give "3 / 10".
        /// </summary>
        private static Bar GetFromNestBar ( Project factoryProject , Batch currentBatch , int i , NestBar_Row nestBarRow )
        {
            Neststk_Row nViewNeststkRow;
            Bar currentBar = new Bar(nestBarRow.BAR_ID.ToString() , i.ToString() + " / " + nestBarRow.BAR_IDT.ToString() , "");

            currentBar.PrfId = nestBarRow[ "NST_PRF" ].ToInt32();
            // Length comes from the stock row found by NST_ID. If there is none, Length keeps its
            // initial value.
            if ( ( nViewNeststkRow = prodDataManager.ProcessProductionData.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID)) != null )
            {
                currentBar.Length = nViewNeststkRow.NST_LEN.ToDouble();
            }

            // NST_KGW is multiplied by Length, so the weight depends on the lookup above.
            currentBar.Weight = nestBarRow[ "NST_KGW" ].ToDouble() * currentBar.Length;
            currentBar.HiddenTailCut = nestBarRow.BAR_CHU.ToDouble();
            currentBar.HiddenHeadCut = nestBarRow.BAR_SC.ToDouble();
            currentBar.HiddenProduceOnFlange = nestBarRow.BAR_R90.ToInt32();

            // Each profile id gets only one Profile in the project. Later bars with the same
            // NST_PRF reuse it.
            if ( factoryProject.Profiles.GetById(currentBar.PrfId.ToString()) == null )
            {
                Profile newProfile = new Profile();
                newProfile.PrfName = nestBarRow[ "NST_NAM" ].ToString().Trim();
                newProfile.PrfId = currentBar.PrfId.ToString();
                newProfile.FncProfile = prfSubAssemblyUccDictionary[ nestBarRow[ "NST_PRF" ].ToInt32() ];
                factoryProject.Profiles.Add(newProfile);
            }

            // The bar goes into AllBars and also into RootBars as a BarRef created with false.
            currentBatch.AllBars.Add(currentBar);
            currentBatch.RootBars.Add(new BarRef(currentBar, false));

            // Handling is filled only for workload projects.
            if ( factoryProject.Workload )
            {
                currentBar.Handling = GetFormatedOption(nestBarRow);
            }
            return currentBar;
        }

        /// <summary>
        /// Maps ITM_RET 1, 2 and 3 to "S", "M" and "N". A null row or any other value gives "".
        /// </summary>
        private static string GetPceNafor ( NestItem_Row currentNestItemRow )
        {
            string sPceNafor = "";

            if ( currentNestItemRow == null )
            {
                return "";
            }
            else
            {
                switch ( currentNestItemRow.ITM_RET.ToInt32() )
                {
                    case 1:
                        return sPceNafor = "S";
                    case 2:
                        return sPceNafor = "M";
                    case 3:
                        return sPceNafor = "N";
                }
            }

            return sPceNafor;
        }

        /// <summary>
        /// Copies the handler into a local before the null check, so the same delegate is both
        /// checked and invoked. The sender is null, and the message is prefixed with the time, for
        /// example "[14:05:09] ".
        /// </summary>
        private static void RaiseOnProgress ( ProgressArgType argomentTypes , int progressTotalCount , string message = "" )
        {
            System.ComponentModel.ProgressChangedEventHandler onProgressChangedEvent = reportProgress;
            if ( onProgressChangedEvent != null )
            {
                message = string.Format("[{0:HH:mm:ss}] ", DateTime.Now) + message;
                onProgressChangedEvent.Invoke(null, new System.ComponentModel.ProgressChangedEventArgs(progressTotalCount, new ProgressArg(argomentTypes, message)));
            }
        }

        /// <summary>
        /// Restores the starting state of the counters, sspSpTable and currentMefId before a new
        /// run.
        /// </summary>
        private static void Reset ()
        {
            sspSpTable = null;
            referenceWorkshopId = -1;
            mainWorkshopId = 1;
            loadingAreaW = 1;
            currentMefId = -1;
        }

        #endregion Methods

        #region Methods

        /// <summary>
        /// Post-increment returns the current value and then advances it. After Reset, the first
        /// call returns 1 and the next returns 2.
        /// </summary>
        private static int GetMarkingCount ()
        {
            return loadingAreaW++;
        }

        /// <summary>
        /// Counts downward. After Reset, calls return -1, then -2, and so on.
        /// </summary>
        private static int GetDrillingToolKeyCount ()
        {
            return referenceWorkshopId--;
        }

        /// <summary>
        /// After Reset, the first call returns 1 and each later call returns one more.
        /// </summary>
        private static int GetProfilCount ()
        {
            return mainWorkshopId++;
        }

        #endregion Methods
    }
}
