/*
 * Creates fabrication detail rows (Fabdet) for one fabjob and, when a nesting row is given,
 * nesting detail rows (Nestdet), nest item rows and edge-gap rows for the nested items. The first
 * loop goes over listItemSub and the second over listItem. Both loops resolve project, part,
 * assembly, drawing and job ids from the item names and write them back onto each ProjectEntity.
 * Lookup failures are reported through HandleException, and the item is then skipped. The method
 * returns the Nestdet rows it collected, or null if Cancel is seen during the first loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Part;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        /// <summary>
        ///     Génération de fabjob
        /// </summary>
        private Nestdet_Row[] CreateFabjobJob(Fabjob_Row fabjobRow, List<ProjectEntity> listItem, int userId, Nesting_Row nestingRow, NestBar_Row nestBarRow = null, List<ProjectEntity> listItemSub = null, Profile_Row profile_Row = null)
        {
            // Declared once but reassigned for each nested item before it is read, so no value
            // carries over from one item to the next.
            var isCncWebSplit = false;
            var nestdet_RowList = new List<Nestdet_Row>();
            // Sequence number for ITM_ORD. It starts at 1 and increases by one for each nest item
            // written during this call, following the order of listItem.
            var newPosItem = 1;
            var fabjobId = fabjobRow.MEF_ID.ToInt32(0);

            // Validation inversée des assemblages et des items si on ne crée pas de psr et de dep pour les items
            if (!_param.Args.CreateMefEntities)
            {
                // When either list is null, it is replaced by the other one, so both loops may
                // walk the same entity objects. For example, if only listItem is passed, the first
                // loop builds Fabdet rows from it. Because listItem is then non-empty, the first
                // loop creates no Nestdet rows, and the second loop creates them instead. When
                // both lists are non-null, nothing changes here.
                if (listItemSub == null)
                {
                    listItemSub = listItem;
                }
                if (listItem == null)
                {
                    listItem = listItemSub;
                }
            }

            // A null or empty sub list skips the whole Fabdet pass.
            if (listItemSub != null)
            {
                if (listItemSub.Count > 0)
                {
                    foreach (var item in listItemSub)
                    {
                        // Cancel is checked before each item. Returning null discards the Nestdet
                        // rows gathered so far instead of returning a partial array.
                        if (Cancel)
                        {
                            return null;
                        }

                        // Sub-assembly entities produce no Fabdet row here, and no error is
                        // reported for them.
                        if (!item.IsSubAssembly)
                        {
                            var projectId = -1;

                            // Names are cut to 31 characters before every lookup (project, part,
                            // assembly and drawing), so longer names match on their first 31
                            // characters.
                            var projectRow = _projectTable.FindPrimaryKey(item.ProjectName.Left(31));
                            if (projectRow != null)
                            {
                                projectId = projectRow.COM_ID.ToInt32(0);
                                item.ProjectId = projectId;

                            }
                            else
                            {
                                // A missing project stops the work for this item only. The loop
                                // continues with the next entity.
                                HandleException(new FabjobCreatorException(item.ProjectName, Traduction.TradWord(801), true));
                                continue;
                            }

                            // Création de la pièce ou recherche de la pièce existante
                            var partRow = FindPart(projectId, item.PartName.Left(31));
                            if (partRow == null)
                            {
                                HandleException(new FabjobCreatorException(item.PartName, Traduction.TradWord(782), true));
                                // on continue la boucle
                                continue;
                            }


                            // PartId is stored on the item before the assembly lookup because
                            // FindKeyAssemblyId is given item.PartId. It is also used in the
                            // Fabdet filter below.
                            item.PartId = partRow.PCE_ID.ToInt32(0);


                            // Assembly, Drawing, JobName
                            if (!string.IsNullOrWhiteSpace(item.AssemblyName))
                            {
                                // The assembly is found by name when one is given. Otherwise it is
                                // derived from the part. This runs before the drawing lookup
                                // because the last drawing fallback needs AssemblyId.
                                item.AssemblyId = FindAssemblyId(projectId, item.AssemblyName.Left(31));
                            }
                            else
                            {
                                item.AssemblyId = FindKeyAssemblyId(projectId, item.PartId);
                            }

                            // Drawing resolution order: by name, then by description, then from
                            // the assembly key.
                            if (!string.IsNullOrWhiteSpace(item.DrawingName))
                            {
                                item.DrawingId = FindDrawingId(projectId, item.DrawingName.Left(31));
                            }
                            else if (!string.IsNullOrWhiteSpace(item.DrawingDescription))
                            {
                                item.DrawingId = FindDrawingId(projectId, null, item.DrawingDescription);
                            }
                            else
                            {
                                item.DrawingId = FindKeyDrawingId(projectId, item.AssemblyId);
                            }

                            // The job, phase and LAN ids are only resolved when JobName is set.
                            // Otherwise the item keeps whatever JobId and LanId it already had.
                            // LanId is computed after JobId has been stored on the item that
                            // FindJobDetLanId receives.
                            if (!string.IsNullOrWhiteSpace(item.JobName))
                            {
                                var phaseId = -1;
                                item.JobId = FindJobId(projectId, item.JobName, item.PhaseName,
                                    out phaseId);
                                item.LanId = FindJobDetLanId(projectId, item);
                                item.PhaseId = phaseId;
                            }

                            // The assembly and drawing ids are checked only after all lookups have
                            // run. A missing assembly is reported with the same message number as
                            // a missing part.
                            if (item.AssemblyId <= 0)
                            {
                                HandleException(new FabjobCreatorException(item.AssemblyName, Traduction.TradWord(782), true));
                                continue;
                            }
                            if (item.DrawingId <= 0)
                            {
                                HandleException(new FabjobCreatorException(item.DrawingName, Traduction.TradWord(620), true));
                                continue;
                            }

                            SubFilerPath(item);


                            Fabdet_Row fabdetRow = null;
                            // An existing Fabdet row is looked for only when one of the guid keys
                            // is not positive. When both KeydiId and KeyriId are positive,
                            // fabdetRow stays null and a new row is always created, even if a
                            // matching row exists.
                            if (item.KeydiId <= 0 || item.KeyriId <= 0)
                            {

                                // The filter combines the fabjob, drawing, assembly, part and job
                                // ids. When several rows match, only the first one is used.
                                var filterLine = string.Format(Param.cWhereFabdetByIds, fabjobId,
                                    item.DrawingId, item.AssemblyId, item.PartId, item.JobId);

                                var fabdetRowArray = _Fabdet.Select(filterLine);

                                if (fabdetRowArray.Length != 0)
                                {
                                    fabdetRow = fabdetRowArray[0];
                                }
                            }

                            var quantity = item.Quantity;

                            // si demande on regarde la quantité de lancement
                            if (item.JobQuantity > 0 && item.JobQuantity < item.Quantity)
                            {
                                quantity = item.JobQuantity;
                            }

                            if (fabdetRow == null)
                            {
                                fabdetRow = new Fabdet_Row(_Fabdet.GetTable());
                                {
                                    fabdetRow.DWG_ID = item.DrawingId;
                                    fabdetRow.PCE_ID = item.PartId;
                                    fabdetRow.ASS_ID = item.AssemblyId;
                                    fabdetRow.MEF_ID = fabjobId;
                                    // Non-positive LAN and job ids are stored as DBNull rather
                                    // than as their numeric value.
                                    fabdetRow.LAN_ID = item.LanId > 0 ? (object)item.LanId : DBNull.Value;
                                    fabdetRow.JOB_ID = item.JobId > 0 ? (object)item.JobId : DBNull.Value;

                                    fabdetRow.LMF_QTY = quantity;
                                    // Comments are passed through SetStringCam and then truncated
                                    // to the column's maximum length, so overlong text is cut
                                    // instead of rejected.
                                    fabdetRow.LMF_CMT = StringFunctions.SetStringCam(item.Comment1).Left(_Fabdet.GetMaxLength("LMF_CMT"));
                                    var comments = item.JobComment;
                                    // LMF_CMT2 takes Comment2 only when JobComment is blank.
                                    // Otherwise JobComment is read again after
                                    // SearchCustomerInJobComment, so any change that call makes to
                                    // the item is picked up.
                                    if (string.IsNullOrWhiteSpace(item.JobComment))
                                    {
                                        comments = item.Comment2;
                                    }
                                    else
                                    {
                                        // Recherche du client pour remplacer [%CLIENT] si existe dans le commentaire
                                        SearchCustomerInJobComment(item);
                                        comments = item.JobComment;
                                    }
                                    fabdetRow.LMF_CMT2 = StringFunctions.SetStringCam(comments).Left(_Fabdet.GetMaxLength("LMF_CMT2"));
                                    // With no delivery date, LMF_DAT_DLV is not assigned at all.
                                    if (item.DeliveryDate != null)
                                    {
                                        fabdetRow.LMF_DAT_DLV = item.DeliveryDate.Value;
                                    }
                                    fabdetRow.LMF_MOD = 99;
                                    fabdetRow.USR_IDC = userId;
                                    fabdetRow.USR_IDM = userId;
                                    // Gestion des guids pour restauration
                                    if (Param.GestionGuid)
                                    {
                                        // KEYDI_ID must be positive before KEYRI_ID is considered,
                                        // so KEYRI_ID is never written without KEYDI_ID.
                                        if (item.KeydiId > 0)
                                        {
                                            fabdetRow.KEYDI_ID = item.KeydiId;
                                            // KEYRI_ID is written only when KeyriId is positive.
                                            if (item.KeyriId > 0)
                                            {
                                                fabdetRow.KEYRI_ID = item.KeyriId;
                                            }
                                        }
                                    }

                                    // The fully populated row is added to the Fabdet table in one
                                    // step, after every column has been set.
                                    _Fabdet.NewRow(fabdetRow);
                                }
                            }
                            else
                            {
                                // A matching row that already exists has the new quantity added to
                                // it. For example, a stored 3 plus a quantity of 4 becomes 7. With
                                // bPreAssemblage set, items that carry sub-assembly parts leave
                                // the stored quantity unchanged.
                                if (Param.bPreAssemblage)
                                {
                                    if (item.SubAssemblyParts != null && item.SubAssemblyParts.Count > 0)
                                    {
                                        // ne rien faire car sous assemblage ne doit pas être affecté par la quantité des sous assemblages
                                    }
                                    else
                                    {
                                        fabdetRow.LMF_QTY = fabdetRow.LMF_QTY.ToInt32(0) + quantity;
                                    }
                                }
                                else
                                {
                                    fabdetRow.LMF_QTY = fabdetRow.LMF_QTY.ToInt32(0) + quantity;
                                }
                            }
                            // Ajoute le guid du projet pour le retrouver
                            fabdetRow.InternalProjectEntityId = item.GetInternalId();

                            // Nestdet rows come from this loop only when there is a nesting row
                            // and listItem is null or empty. In every other case, the second loop
                            // creates them.
                            if (nestingRow != null)
                            {
                                if (listItem == null || listItem.Count == 0)
                                {
                                    // Lors de la validation des sous assemblages qui désassemble les composants avec vue pièce, on ne renseigne pas le nestdet_row
                                    var nestdet_Row = CreateNestdetRow(fabjobId, item, partRow, userId, nestingRow, nestBarRow);
                                    nestdet_RowList.Add(nestdet_Row);
                                }
                            }
                        }
                    }
                }
            }

            // Only the counter and the AfterProjectEntityCreated event run for items when
            // nestingRow is null.
            if (listItem != null)
            {
                if (listItem.Count > 0)
                {
                    foreach (var item in listItem)
                    {
                        if (nestingRow != null)
                        {
                            var projectId = -1;

                            var projectRow = _projectTable.FindPrimaryKey(item.ProjectName.Left(31));
                            if (projectRow != null)
                            {
                                projectId = projectRow.COM_ID.ToInt32(0);
                                item.ProjectId = projectId;
                            }
                            else
                            {
                                HandleException(new FabjobCreatorException(item.ProjectName, Traduction.TradWord(801), true));
                                continue;
                            }

                            // Création de la pièce ou recherche de la pièce existante
                            var partRow = FindPart(projectId, item.PartName.Left(31));
                            if (partRow == null)
                            {
                                HandleException(new FabjobCreatorException(item.PartName, Traduction.TradWord(782), true));
                                // on continue la boucle
                                continue;
                            }

                            item.PartId = partRow.PCE_ID.ToInt32(0);

                            // Assembly, Drawing, JobName
                            if (!string.IsNullOrWhiteSpace(item.DrawingName))
                            {
                                item.DrawingId = FindDrawingId(projectId, item.DrawingName.Left(31));
                            }

                            if (!string.IsNullOrWhiteSpace(item.AssemblyName))
                            {
                                item.AssemblyId = FindAssemblyId(projectId, item.AssemblyName.Left(31)
                                );
                            }

                            if (!string.IsNullOrWhiteSpace(item.JobName))
                            {
                                var phaseId = -1;
                                item.JobId = FindJobId(projectId, item.JobName, item.PhaseName,
                                    out phaseId);
                                item.LanId = FindJobDetLanId(projectId, item);
                                item.PhaseId = phaseId;
                            }

                            SubFilerPath(item);

                            // The Nestdet row is created before the nest item because NED_ID links
                            // the two.
                            var nestdet_Row = CreateNestdetRow(fabjobId, item, partRow, userId, nestingRow, nestBarRow);

                            // A null Nestdet row ends the whole method. It returns the rows
                            // gathered so far and skips the remaining items, including the counter
                            // and the event for this item.
                            if (nestdet_Row == null)
                            {
                                return nestdet_RowList.ToArray();
                            }

                            nestdet_RowList.Add(nestdet_Row);

                            // Nest item rows are written only when a bar row is given, and each
                            // one is linked to that bar through BAR_ID.
                            if (nestBarRow != null)
                            {
                                var nestItem_Row = new NestItem_Row(
                                    _nestItemTable.GetTable());
                                {
                                    nestItem_Row.ITM_ORD = newPosItem++;
                                    nestItem_Row.BAR_ID = nestBarRow.BAR_ID;
                                    nestItem_Row.USR_IDM = userId;

                                    nestItem_Row.ITM_RET = (int)item.Rotation;
                                    nestItem_Row.ITM_QTY = item.NestedQuantity;
                                    nestItem_Row.USR_IDC = userId;
                                    nestItem_Row.NED_ID = nestdet_Row.NED_ID;

                                    isCncWebSplit = item.Flange != Flange.Inf;

                                    if (!isCncWebSplit)
                                    {
                                        if (partRow != null)
                                        {
                                            if (profile_Row != null)
                                            {
                                                if (profile_Row.IsI())
                                                {
                                                    var emp = GetProfileById(partRow.PRF_ID.ToInt32(0));
                                                    if (emp != null)
                                                    {
                                                        if (emp.IsT())
                                                        {
                                                            isCncWebSplit = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (isCncWebSplit)
                                    {
                                        // The workstation id comes from the Nestdet row, or from
                                        // the bar row when the Nestdet value is not positive. No
                                        // split handling happens unless the result is positive.
                                        var tmpSplit = nestdet_Row.WS_ID.ToInt32(0);
                                        if (tmpSplit <= 0)
                                        {
                                            tmpSplit = nestBarRow.WS_ID.ToInt32(0);
                                        }

                                        if (tmpSplit > 0)
                                        {
                                            // When either the split-T parameter or the haunch
                                            // parameter of the workstation is positive, ITM_SUP
                                            // receives the flange value and the bar is switched to
                                            // VeloMini. Otherwise, only Flange.None raises a
                                            // critical error, and other flanges pass silently.
                                            if (WsParamGetter.GetCncSplitT(tmpSplit) > 0 || WsParamGetter.GetCncNestingHaunch(tmpSplit) > 0)
                                            {
                                                nestItem_Row.ITM_SUP = (int)item.Flange;
                                                // The state is written only when it differs, so a
                                                // bar already marked VeloMini is not assigned again.
                                                if (nestBarRow.BAR_STATE.ToEnumType<BarState>(0) != BarState.VeloMini)
                                                {
                                                    nestBarRow.BAR_STATE = BarState.VeloMini;
                                                }
                                            }
                                            else
                                            {
                                                if (item.Flange == Flange.None)
                                                {
                                                    HandleException(new FabjobCreatorException(item.ToString(), Traduction.TradWord(783) + "\nPlease call the development if your sa configuration is set like you want for this case.", false) { Critical = true });
                                                }
                                            }
                                        }
                                    }

                                    // Gestion des guids pour restauration
                                    if (Param.GestionGuid)
                                    {
                                        // The same guid rule as for Fabdet applies here: KEYRI_ID
                                        // is set only together with a positive KEYDI_ID.
                                        if (item.KeydiId > 0)
                                        {
                                            nestItem_Row.KEYDI_ID = item.KeydiId;
                                            if (item.KeyriId > 0)
                                            {
                                                nestItem_Row.KEYRI_ID = item.KeyriId;
                                            }
                                        }
                                    }
                                    _nestItemTable.NewRow(nestItem_Row);
                                }
                            }

                            // Edge gaps are stored once per nesting, workstation and part key. An
                            // existing row is left unchanged, so later items with the same key do
                            // not overwrite its gaps.
                            if (!item.EdgeGaps.IsEmpty())
                            {
                                // The key uses the Nestdet row's workstation id, not the bar's,
                                // and there is no fallback when it is not positive.
                                var width_Id = nestdet_Row.WS_ID.ToInt32(0);
                                var Nestwspart_Row = _NestwsPartTable.FindPrimaryKey(nestingRow.NES_ID, width_Id,
                                    item.PartId);
                                if (Nestwspart_Row == null)
                                {
                                    Nestwspart_Row = new Nestwspart_Row(_NestwsPartTable.GetTable());
                                    Nestwspart_Row.PCE_ID = item.PartId;
                                    Nestwspart_Row.NWP_ECH = item.EdgeGaps.Top;
                                    Nestwspart_Row.NWP_ECG = item.EdgeGaps.Left;
                                    Nestwspart_Row.NWP_ECD = item.EdgeGaps.Right;
                                    Nestwspart_Row.NWP_ECB = item.EdgeGaps.Bottom;
                                    Nestwspart_Row.WS_ID = width_Id;
                                    Nestwspart_Row.NES_ID = nestingRow.NES_ID;
                                    Nestwspart_Row.NWP_ECA = (byte)0;
                                    _NestwsPartTable.NewRow(Nestwspart_Row);
                                }
                            }
                        }

                        // The counter and the event run for every item that reaches this point.
                        // Items skipped by an earlier continue neither count nor raise the event.
                        _tmpcounter++;

                        // Subscribers receive the item after its ids have been written back,
                        // whether or not a nesting row was given.
                        if (AfterProjectEntityCreated != null)
                        {
                            AfterProjectEntityCreated(this, item);
                        }
                    }
                }
            }

            // The array holds only Nestdet rows. Fabdet, nest item and edge-gap rows are added to
            // their tables and are not returned.
            return nestdet_RowList.ToArray();
        }
    }
}
