/*
 * Checks the fabrication detail rows held in _Fabdet against part quantities, then reconciles each
 * nesting detail row in _NestdetTable with those fabrication rows. First, one part query covers
 * all fabrication rows. Each row is matched to its part rows, and when the available quantity
 * falls short it either adds key assembly items to raise it or raises a critical
 * FabjobCreatorException. Second, each nesting row is matched to fabrication rows through its
 * nesting's MEF_ID, and their LMF_QTY values are summed. A nested quantity above that sum is an
 * error unless pre-assembly allows it; otherwise NED_QTY is set to the sum.
 */
using System;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<
        FabjobCreatorArgs, FabjobCreatorResult>,
        IDisposable
    {
        private void FabjobCreatorRun()
        {
            #region check missing fabjobs
            // Only assigned when _Fabdet has rows; with none, the whole check is skipped and only
            // the nesting loop runs.
            ContractElementDefCollection contractElementDefs;
            if (_Fabdet.Count > 0)
            {
                contractElementDefs = new ContractElementDefCollection();
                // The contract and project elements use -1 and are shared by every definition;
                // only the drawing, assembly and part levels vary per fabrication row.
                ContractElement comContractElement = new ContractElement(Level.Contract, -1);
                ContractElement lotContractElement = new ContractElement(Level.Project, -1);
                foreach (Fabdet_Row fabdetrow in _Fabdet)
                {
                    ContractElement dwgContractElement = new ContractElement(Level.Drawing, fabdetrow.DWG_ID.ToInt32());
                    ContractElement assContractElement = new ContractElement(Level.Assembly, fabdetrow.ASS_ID.ToInt32());
                    ContractElement pceContractElement = new ContractElement(Level.Part, fabdetrow.PCE_ID.ToInt32());

                    ContractElementDef contractElementDef = new ContractElementDef(comContractElement, lotContractElement, dwgContractElement, assContractElement, pceContractElement, Level.Part, TopLevel.Contract);
                    contractElementDefs.Add(contractElementDef);
                }

                // One query for all rows; the loop below filters this table in memory instead of
                // querying per row.
                DataTable dtPartForSelect = Part_Factory.dtPartForSelect(contractElementDefs);

                if (dtPartForSelect.Rows.Count > 0)
                {
                    foreach (Fabdet_Row fabdetRow in _Fabdet)
                    {
                        // Each row has its own try, so an exception from one row, including the
                        // critical one thrown below, goes to HandleException inside the loop.
                        try
                        {
                            // The filter compares DWG_ID, ASS_ID and PCE_ID, and the DataTable.Select
                            // expression is built by concatenating raw column values.
                            string filter = "DWG_ID=" + fabdetRow.DWG_ID + " AND ASS_ID=" + fabdetRow.ASS_ID + " AND PCE_ID=" + fabdetRow.PCE_ID;
                            // The key filters are added only when the fabrication row carries
                            // them, so a row without keys can match several part rows.
                            if (fabdetRow.KEYDI_ID != DBNull.Value)
                                filter += " AND KEYDI_ID=" + fabdetRow.KEYDI_ID;
                            if (fabdetRow.KEYRI_ID != DBNull.Value)
                                filter += " AND KEYRI_ID=" + fabdetRow.KEYRI_ID;

                            DataRow[] dtPce = dtPartForSelect.Select(filter);
                            if (dtPce.Length > 0)
                            {
                                // Starts from the first matching row's TT4SR_QTY; the sum below
                                // replaces it only in the multi-match case.
                                int missingQty = dtPce[0]["TT4SR_QTY"].ToInt32();
                                //répartition en cas de multiples keydi et keyri
                                if (fabdetRow.KEYDI_ID == DBNull.Value && fabdetRow.KEYRI_ID == DBNull.Value && dtPce.Count() > 1)
                                {
                                    // When several part rows match an unkeyed fabrication row and
                                    // any of them is an object or component owner, the available
                                    // quantity is the sum of UsedByRootQty over all matches rather
                                    // than the first row's quantity.
                                    if (dtPce.Any(p => p["is_Object_Owner"].ToInt32() > 0 || p["is_Component_Owner"].ToInt32() > 0))
                                    {
                                        //on ne compte pas le nombre trouvé mais la quantité de racine.
                                        missingQty = dtPce.Sum(p => p["UsedByRootQty"].ToInt32());
                                    }
                                }
                                // A shortfall means the part provides fewer pieces than the
                                // fabrication row's LMF_QTY asks for.
                                if (missingQty < fabdetRow.LMF_QTY.ToInt32())
                                {

                                    String log = String.Format("mscIncreaseRootQuantity", dtPce[0]["Com_Nam"].ToString().Trim() + "-" + dtPce[0]["Dwg_Nam"].ToString().Trim() + "-" + dtPce[0]["ASS_NAM"].ToString().Trim(), fabdetRow.LMF_QTY.ToInt32(), dtPce[0]["TT4SR_QTY"].ToInt32());
                                    // Quantity is raised automatically only when the caller allows
                                    // it and the first matching part row has Keydi_Id 0; any other
                                    // shortfall is critical.
                                    if (_param.Args.IncreaseProjectQty == true && dtPce[0]["Keydi_Id"].ToInt32() == 0)
                                    {
                                        #region ajouter un keyAss Item pour augmenter la quantité
                                        KeyAss_Table tblKeyAss = KeyAss_Factory.GetByPceIdAndAssId(dtPce[0]["PCE_ID"].ToInt32(), dtPce[0]["ASS_ID"].ToInt32());
                                        KeyAss_Item_Table tblKeyAssItem = KeyAss_Item_Factory.GetByPceIdAndAssId(dtPce[0]["PCE_ID"].ToInt32(), dtPce[0]["ASS_ID"].ToInt32());
                                        KeyAss_Item_Row keyAssItemRow;

                                        int qty;
                                        int iWidth;
                                        int iLength;
                                        // 20/05/09 il faut rechercher le nb de pieces réellement nécessaires grâce au tt4sr
                                        iWidth = dtPce[0]["WIDTH_QTY"].ToInt32();
                                        iLength = dtPce[0]["LENGTH_QTY"].ToInt32();
                                        // The loop starts from the current KEYR_QTY and adds one
                                        // item per step.
                                        qty = dtPce[0]["KEYR_QTY"].ToInt32();

                                        // For example, with width 2, length 1, KEYR_QTY 1 and
                                        // LMF_QTY 5: the first pass gives qty 2 and 2*1*2=4, which
                                        // is below 5; the second gives qty 3 and 6, which reaches
                                        // 5. That adds two items and sets KEYR_QTY to 3. If the
                                        // product never reaches LMF_QTY, LMF_QTY items are added
                                        // and KEYR_QTY is left as it was.
                                        for (int i = 0; i < fabdetRow.LMF_QTY.ToInt32(); i++)
                                        {
                                            keyAssItemRow = new KeyAss_Item_Row(tblKeyAssItem.GetDataTable());
                                            keyAssItemRow.PCE_ID = dtPce[0]["PCE_ID"].ToInt32();
                                            keyAssItemRow.ASS_ID = dtPce[0]["ASS_ID"].ToInt32();
                                            tblKeyAssItem.NewRow(keyAssItemRow);
                                            qty++;
                                            if (iWidth * iLength * qty >= fabdetRow.LMF_QTY.ToInt32())
                                            {
                                                tblKeyAss[0].KEYR_QTY = qty;
                                                break;
                                            }
                                        }
                                        // Both tables are saved after the loop so the new items
                                        // and the updated KEYR_QTY are stored together.
                                        tblKeyAss.FactorySave();
                                        tblKeyAssItem.FactorySave();
                                        OnLog(LogEventType.Information, log, "");
                                        #endregion
                                    }
                                    else
                                    {
                                        throw new FabjobCreatorException(log, "titFabjobCreationProcess", true) { Critical = true };
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }
                }
            }
            #endregion

            // This loop has no try, so the exception thrown here leaves FabjobCreatorRun.
            foreach (Nestdet_Row nestdetRow in _NestdetTable)
            {
                // This assumes every NES_ID has a row in _tableNesting; a missing row would fail
                // when MEF_ID is read.
                Nesting_Row nestingRow = _tableNesting.FindPrimaryKey(nestdetRow.NES_ID);
                string Filter = string.Empty;
                #region Filter
                // MEF_ID comes from the nesting row, not the detail row, so fabrication rows are
                // matched per nesting layout; the ASS, DWG and JOB conditions are added only when
                // present.
                Filter = "PCE_ID=" + nestdetRow.PCE_ID + " AND MEF_ID=" + nestingRow.MEF_ID;
                if (nestdetRow.ASS_ID != DBNull.Value)
                    Filter += " and ASS_ID=" + nestdetRow.ASS_ID;
                if (nestdetRow.DWG_ID != DBNull.Value)
                    Filter += " and DWG_ID=" + nestdetRow.DWG_ID;
                if (nestdetRow.JOB_ID != DBNull.Value)
                    Filter += " and JOB_ID=" + nestdetRow.JOB_ID;
                #endregion

                #region Fabdet Existant
                DataRow[] fabdetExistant = _Fabdet.SelectDataRows(Filter);
                int iTotalQty = 0;
                foreach (DataRow fabdetRow in fabdetExistant)
                {
                    iTotalQty += fabdetRow["LMF_QTY"].ToInt32();
                    // Every matched fabrication row has CUT_INTERVAL reset to 0, whether or not
                    // the quantities agree.
                    fabdetRow["CUT_INTERVAL"] = 0;
                }
                #endregion

                // For example, NED_QTY 10 against fabrication rows of 4 and 3 gives a total of 7
                // and a shortfall; NED_QTY 5 against the same rows takes the else branch.
                if (nestdetRow.NED_QTY.ToInt32() > iTotalQty)
                {
                    String MissingFab = String.Empty;
                    // The full name is built only when all four name fields are present; otherwise
                    // only the part name is used.
                    if (nestdetRow.COM_NAM != null && nestdetRow.DWG_NAM != null && nestdetRow.ASS_NAM != null && nestdetRow.PCE_NAM != null)
                    {
                        MissingFab = "mscFabjobCreatorException" + nestdetRow.COM_NAM.ToString().Trim() + "-" + nestdetRow.DWG_NAM.ToString().Trim() + "-" + nestdetRow.ASS_NAM.ToString().Trim() + "-" + nestdetRow.PCE_NAM.ToString().Trim();
                        MissingFab = MissingFab + @" : " + nestdetRow.NED_QTY + "opmlabel8" + iTotalQty + @")";
                    }
                    else
                    {
                        string Pce_Nam = string.Empty;
                        // Takes the name from the first part table in DicParts that contains this
                        // PCE_ID; if none does, the name stays empty.
                        if (DicParts != null && nestdetRow.PCE_ID != null)
                        {
                            foreach (Part_Table dtTablePce in DicParts.Values)
                            {
                                if (dtTablePce.Any(p => p.PCE_ID == nestdetRow.PCE_ID))
                                {
                                    Pce_Nam = dtTablePce.First(p => p.PCE_ID == nestdetRow.PCE_ID).PCE_NAM.ToString();
                                    break;
                                }
                            }
                        }
                        MissingFab = "txtPiece" + Pce_Nam + "-" + nestdetRow.NED_QTY + "opmlabel8" + iTotalQty + ")";
                    }

                    // The shortfall is tolerated only in pre-assembly mode for rows with a nonzero
                    // RAT_NED_ID, and NED_QTY is then left unchanged.
                    if (Param.bPreAssemblage == false || nestdetRow.RAT_NED_ID.ToInt32() == 0)
                    {
                        throw new FabjobCreatorException(MissingFab, "titFabjobCreationProcess", true) { Critical = true };
                    }
                }
                else
                {
                    // Raises NED_QTY to the fabrication total; in the example above, 5 becomes 7.
                    nestdetRow.NED_QTY = iTotalQty;
                }
            }

        }
    }
}
