/*
 * Builds or updates nesting detail rows for a project entity, choosing a primary and an optional
 * secondary workstation, and sorts stock bars into lists by nesting type. CreateNestdetRow looks
 * for an existing row in _NestdetTable by drawing, assembly, part and job, plus either the nesting
 * id or the caller's number. If none matches, it picks the workstation from obj.Workstation or
 * from CalcWorkstation and adds a new row; otherwise it adds obj.Quantity to the found row,
 * checked against summed fabdet quantities. CalcWorkstation reads the group table, which is loaded
 * lazily into _groupTable. HandleException collects errors in _allSidePartList, and
 * CreateStockBarDictionary sends bars whose profile cannot be resolved through it.
 */
#region REFERENCES
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using NormeLin.Base.Profile;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace Jalvavel.Processes.Plm.Nesting
{
    /// <summary>
    /// Crea le commesse nesting e associa le parti alle commesse.
    /// </summary>
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {

        #region CREATE NESTDET & ADD PARTS
        /// <summary>
        /// Returns null only when a new row is needed and no workstation can be found; that error
        /// is recorded through HandleException, not thrown. A quantity shortfall against the
        /// verified fabdet quantity instead throws a critical FabjobCreatorException.
        /// </summary>
        private Nestdet_Row CreateNestdetRow(int number, ProjectEntity obj, Part_Row part, int userId, Nesting_Row nestRow, NestBar_Row nestBarRow = null)
        {
            // hai già il nestdetRow quando nest from
            string query;
            // When the nesting row has a positive id, the match is on that nesting id; otherwise
            // the caller's number is compared with NED_ID.
            if ((nestRow != null) && (nestRow.NES_ID.ToInt32() > 0))
            {
                query = $"DWG_ID={obj.DrawingId} and ASS_ID={obj.AssemblyId} and PCE_ID={obj.PartId} and JOB_ID={obj.JobId} and NES_ID={nestRow.NES_ID.ToInt32()}"; 
            }
            else
            {
                query = $"DWG_ID = {obj.DrawingId} and ASS_ID = {obj.AssemblyId} and PCE_ID = {obj.PartId} and JOB_ID = {obj.JobId} and NED_ID = {number}";
            }

            Nestdet_Row nestdetRow = null;
            // If several rows satisfy the filter, only the first is used.
            Nestdet_Row[] nestdetRows = _NestdetTable.Select(query);
            if (nestdetRows.Length > 0)
            {
                nestdetRow = nestdetRows[0] as Nestdet_Row;
            }

            // A found row whose NES_ID differs from nestRow's counts as not found, so a new row is
            // created for this nesting.
            if (nestdetRow == null || nestdetRow.NES_ID.ToInt32() != nestRow.NES_ID.ToInt32())
            {

                int wsId = -1;
                int wsIdSec = -1;
                double wsSecLen = 0;

                // An explicit workstation name on the entity bypasses the group-based calculation,
                // so no secondary workstation is assigned in that branch.
                if(string.IsNullOrWhiteSpace(obj.Workstation))
                {
                    int workstation = -1;
                    CalcWorkstation(obj, part, nestBarRow, out wsId, out wsIdSec, out wsSecLen, out workstation);

                    // Both values still at -1 means neither the nest bar nor the part's group gave
                    // a workstation.
                    if (wsId == -1 && workstation == -1)
                    {
                        HandleException(new FabjobCreatorException(obj.PartName, "Postazione di lavoro non trovata", true));
                        return null;
                    }
                    
                    // workstation is set only by FindWorkstationId, when the group has no
                    // workstation and PCE_DORREVIK is 1; it then overrides wsId.
                    if (workstation > -1) 
                    { 
                        wsId = workstation;                        
                    }
                }
                else
                {
                    wsId = getWorkstationId(obj.Workstation, part);
                }

                nestdetRow = new Nestdet_Row(_NestdetTable.GetTable())
                { 
                    NES_ID = nestRow.NES_ID,
                    WS_ID = wsId == -1 ? DBNull.Value : (object) wsId
                };

                if (wsIdSec != -1)
                {
                    nestdetRow.WS_ID_SEC = wsIdSec;
                    if (wsSecLen > 0)
                    {
                        nestdetRow.NED_WS_SEC_LEN = wsSecLen;
                    }

                    // Mode 1 means the part is shorter than the secondary length; with a length of
                    // 6000, a PCE_LEN of 4500 gives mode 1, while 7000 or a zero length gives 0.
                    if (wsSecLen > 0 && part.PCE_LEN.ToDouble() < wsSecLen)
                    {
                        nestdetRow.NED_WS_SEC_MODE = 1;
                    }
                    else
                    {
                        nestdetRow.NED_WS_SEC_MODE = 0;
                    }
                }
                else
                {
                    nestdetRow.WS_ID_SEC = DBNull.Value;
                }


                // Ids that are zero or negative are written as DBNull.
                nestdetRow.DWG_ID = (obj.DrawingId > 0) ? (object)obj.DrawingId : DBNull.Value; ;
                nestdetRow.FAS_ID = (obj.PhaseId > 0) ? (object)obj.PhaseId : DBNull.Value;
                nestdetRow.JOB_ID = (obj.JobId > 0) ? (object)obj.JobId : DBNull.Value;
                nestdetRow.ASS_ID = (obj.AssemblyId > 0) ? (object)obj.AssemblyId : DBNull.Value;

                nestdetRow.PCE_ID = obj.PartId;

                // The job quantity is used when it is positive; otherwise the entity quantity is
                // used.
                nestdetRow.NED_QTY = (obj.JobQuantity > 0) ? obj.JobQuantity : obj.Quantity;

                nestdetRow.USR_IDC = userId;
                nestdetRow.USR_IDM = userId;

                _NestdetTable.NewRow(nestdetRow);

                if (this._profileTable != null)
                {
                    if (part != null)
                    {
                        var prof = _profileTable.FindById(part.PRF_ID.ToInt32());
                        if (prof != null)
                        {
                            // Only for categories that count as profiles is the GUID cleared;
                            // other categories leave NED_GUID untouched.
                            if (prof.PRF_CAT.ToProfileCategory().IsProfile())
                            {
                                nestdetRow.NED_GUID = DBNull.Value;
                            }
                        }
                    }
                }
            }
            else if (!_param.Args.IsPniDDXImport)
            {
                // Merging into the existing row happens when pre-assemblage is off, or when the
                // entity is not a subassembly and no other row in the table shares this row's
                // assembly id.
                if ((!ValvoNia.Base.Param.bPreAssemblage) || (!obj.IsSubAssembly && !_NestdetTable.Any(p => p != nestdetRow && p.ASS_ID.ToInt32() == nestdetRow.ASS_ID.ToInt32())))
                {
                    int fcpQty = 0;
                    // The existing row's drawing and assembly ids are used when positive, falling
                    // back to the entity's ids.
                    string query2 = $"NES_ID = {number} AND USR_DTI > {(nestdetRow.DWG_ID.ToInt32() > 0 ? nestdetRow.DWG_ID.ToInt32() : obj.DrawingId)} AND USR_DTI <= {(nestdetRow.ASS_ID.ToInt32() > 0 ? nestdetRow.ASS_ID.ToInt32() : obj.AssemblyId)} AND PCE_ID = {obj.PartId}";
                    Fabdet_Row[] fcprows = _Fabdet.Select(query2);
                    if (fcprows.Length > 0)
                    {
                        fcpQty = fcprows.Sum(fd => fd.LMF_QTY.ToInt32());
                    }
                    // With no verified quantity, the quantities are added without a check; for
                    // example, an existing 3 plus 2 gives 5.
                    if (fcpQty > 0)
                    {
                        // Example: with an existing 3, an entity quantity of 2 and a verified 4, 4
                        // is less than 5, so it throws; with a verified 5 the row becomes 5.
                        if (fcpQty >= nestdetRow.NED_QTY.ToInt32() + obj.Quantity)
                        {
                            nestdetRow.NED_QTY = nestdetRow.NED_QTY.ToInt32() + obj.Quantity;
                        }
                        else
                        {
                            throw new FabjobCreatorException($"{obj.ToString()}\nTrovata altra riga con quantita master verificata {nestdetRow.NED_QTY.ToInt32()}, questa riga ha quantita {obj.Quantity}, quantita totale verificata {fcpQty}", "Quantità verificata non sufficiente", true)
                            {
                                Critical = true
                            };

                        }
                    }
                    else
                    {
                        nestdetRow.NED_QTY = nestdetRow.NED_QTY.ToInt32() + obj.Quantity;
                    }
                }
            }
            // Both new and merged rows get the entity's internal id, so the returned row can be
            // traced back to the entity.
            nestdetRow.InternalProjectEntityId = obj.GetInternalId();
            // Priority is written only when positive; otherwise any NED_PRI already on the row is
            // kept.
            if (nestdetRow != null && obj.Priority.HasValue && obj.Priority.Value > 0)
            {
                nestdetRow.NED_PRI = obj.Priority.Value;
            }
            return nestdetRow;
        }

        /// <summary>
        /// All out values start at -1 or 0, meaning not found. The nest bar's workstation is tried
        /// first, and the group's secondary workstation is taken with it only when the group uses
        /// that same primary workstation.
        /// </summary>
        private void CalcWorkstation(ProjectEntity obj, Part_Row part, NestBar_Row nestBarRow, out int wsId, out int wsIdSec, out double wsSecLen, out int workstation)
        {
            wsId = -1;
            wsIdSec = -1;
            wsSecLen = 0;
            workstation = -1;

            if (nestBarRow != null && !nestBarRow.WS_ID.IsNullOrDbNull())
            {
                wsId = nestBarRow.WS_ID.ToInt32();
                int grpId = part.GRP_ID.ToInt32(-1);

                // The group table is loaded once for the current company and reused by later
                // calls.
                if (_groupTable == null)
                {
                    _groupTable = GrpFab_Factory.GetForCompany(ValvoNia.Base.CurrentCompany.ID);
                }
                var groupFabRow = _groupTable.FindPrimaryKey(grpId);
                if (groupFabRow != null && groupFabRow.WS_ID.ToInt32() == wsId && !groupFabRow.WS_ID_SEC.IsNullOrDbNull())
                {
                    wsIdSec = groupFabRow.WS_ID_SEC.ToInt32();
                    wsSecLen = groupFabRow.GRP_WS_SEC_LEN.ToDouble();
                    // Returning here keeps the nest bar's workstation together with the group's
                    // secondary one.
                    return;
                }
            }

            // This is reached when there is no nest bar workstation or the group does not match
            // it; a wsId from the nest bar is replaced whenever the group row is found.
            int wsGrpId = part.GRP_ID.ToInt32(-1);
            if (wsGrpId != -1)
            {
                if (_groupTable == null)
                {
                    _groupTable = GrpFab_Factory.GetForCompany(ValvoNia.Base.CurrentCompany.ID);
                }

                var groupFabRow = _groupTable.FindPrimaryKey(wsGrpId);

                if (groupFabRow != null)
                {
                    wsId = groupFabRow.WS_ID.ToInt32(-1);

                    if (wsId == -1)
                    {
                        // With no group workstation, only parts with PCE_DORREVIK 1 get an id from
                        // FindWorkstationId; other parts keep wsId at -1 but may still receive a
                        // secondary workstation below.
                        if (part.PCE_DORREVIK.ToInt32() == 1)
                        {
                            workstation = FindWorkstationId(wsGrpId);
                            return;
                        }
                    }
                    if (!groupFabRow.WS_ID_SEC.IsNullOrDbNull())
                    {
                        wsIdSec = groupFabRow.WS_ID_SEC.ToInt32();
                        wsSecLen = groupFabRow.GRP_WS_SEC_LEN.ToDouble();
                    }
                }
            }
        }
        #endregion

        #region HANDLE EXCEPTION & STOCK EXCEPTION
        /// <summary>
        /// Aggiunge l'eccezione ad una lista.
        /// </summary>
        /// <param name="e">Eccezione.</param>
        private void HandleException(Exception e)
        {
            // The list is created on first use, and an exception whose message is already in it is
            // dropped, so repeated errors with the same text appear once.
            if (_allSidePartList == null) { _allSidePartList = new List<Exception>(); }
            if (_allSidePartList.Find(ex => ex.Message == e.Message) == null)
            {
                _allSidePartList.Add(e);
            }
        }

        /// <summary>
        /// Crea un dictionary contenente oggetti stockBar suddivisi per tipo di barra.
        /// </summary>
        /// <param name="stockBars">Lista contenente oggetti StockBar</param>
        private Dictionary<NestingType, List<StockBarEntity>> CreateStockBarDictionary(List<StockBarEntity> stockBars)
        {
            // Each stock bar lands in exactly one list; bars that cannot be classified or are not
            // allowed go under NestingType.None instead of being dropped.
            Dictionary<NestingType, List<StockBarEntity>> dic = new Dictionary<NestingType, List<StockBarEntity>>();

            foreach (var stock in stockBars)
            {
                NestingType stockType;

                try
                {
                    stockType = NestingType.Barre;
                    // The first lookup uses only the stock's own profile names.
                    Profile_Row profRow = GetProfileByNames(stock.ProfileNames, true);


                    if (profRow == null)
                    {
                        // When those names are unknown, names from any MEF bar that shares a name
                        // with the stock are merged into stock.ProfileNames, changing the caller's
                        // entity, and the lookup is retried; the first match stops both loops.
                        foreach (var mef in _param.Args.MefList)
                        {
                            foreach(var bar in mef.Bars)
                            {
                                if(bar.ProfileNames.Intersect(stock.ProfileNames).Any())
                                {
                                    foreach(var n in bar.ProfileNames)
                                    {
                                        if (!stock.ProfileNames.Contains(n))
                                            stock.ProfileNames.Add(n);
                                    }
                                    profRow = GetProfileByNames(stock.ProfileNames, false);
                                    if (profRow != null)                                    
                                        break;                                    
                                }
                            }
                            if (profRow != null) 
                                break;                            
                        }
                    }

                    if (profRow == null)
                    {
                        // This is caught below, so the stock is logged and filed under None.
                        throw new FabjobCreatorException(stock.ProfileNames[0], "Il profilo non esiste", true);
                    }

                    bool allProfiles = true;
                    // Only the first character of the category is checked: '6', 'R' and '5' lead
                    // to plate nesting, and any other character to beam nesting. An empty category
                    // throws here and is caught below.
                    switch (profRow.PRF_CAT.ToString()[0])
                    {
                        case '6':
                        case 'R':
                        case '5':
                            allProfiles = false;
                            break;
                    }

                    // A bar of a kind the caller may not nest goes under None.
                    if (allProfiles && _param.Args.CanCreateBeamNesting)
                    {
                        stockType = NestingType.Barre;
                    }
                    else if (!allProfiles && _param.Args.CanCreatePlateNesting)
                    {
                        stockType = NestingType.Plate;
                    }
                    else
                    {
                        stockType = NestingType.None;
                    }

                }
                catch (Exception e)
                {
                    HandleException(e);
                    stockType = NestingType.None;
                }

                // Lists are created on first use, so every key present holds at least one bar, and
                // an empty input returns an empty dictionary.
                List<StockBarEntity> stockList = null;
                //Inserisco la nuova barra nella lista
                if (dic.ContainsKey(stockType))
                {
                    stockList = dic[stockType];
                }
                else
                {
                    stockList = new List<StockBarEntity>();
                    dic.Add(stockType, stockList);
                }

                stockList.Add(stock);
            }

            return dic;
        }
        #endregion
    }
}
