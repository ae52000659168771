/*
 * Resolves a product key for one nesting plan and, when one is found, adds a new import row
 * carrying it to the given import table. A key already stored on the plan is used first. Otherwise
 * a lookup key is built from the plan's profile, material and treatment ids, plus the multi index
 * when that index is non-negative, and matched against the correspondence table. Unresolved plans
 * are kept in shared lists of the partial class for later handling: blank product codes are queued
 * as free updates, and, under nest updating, missing correspondences are recorded and ambiguous
 * matches are grouped per key.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Utils;
using ValvoNia.Single;
using NormeLin;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms.Plm.Import.Objects;
using VelviLor;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : NestDorrevikImport
    {
        /// <summary>
        /// Returns the added row, or null when no single non-blank product code was found; in that
        /// case nothing is added to dtimp, so callers must check for null.
        /// </summary>
        private Imb_Stock_Bar_Row existeData(Neststk_Row plan, Imb_Stock_Bar_Table dtimp, bool bnestupdate, int idx)
        {
            Imb_Stock_Bar_Row newRowImp = new Imb_Stock_Bar_Row((DataTable)dtimp.GetTable());


            // A product key already on the plan is taken directly and the correspondence lookup is
            // skipped.
            if (plan.NST_CLEIMP != DBNull.Value)
            {
                newRowImp.CLEPRODUITS = plan.NST_CLEIMP;
            }
            // verifie s'il existe un code produit
            else if (!_listNeststkRow.Contains(plan) || bnestupdate == false)
            {
                // This lookup runs only for a plan not yet in _listNeststkRow, or whenever
                // bnestupdate is false; a recorded plan under nest updating falls to the final
                // else and yields null.
                string s = keylot(((Neststk_Base_Row)plan).PRF_ID, ((Neststk_Base_Row)plan).MAT_ID, ((Neststk_Base_Row)plan).TRT_ID);
                if ( idx >= 0) // en multi mode on rajoute le multi pour la recherche de la cle prod
                {
                    if (!_alllight)
                        s = s + "_";
                    // Example: with keylot result K and idx 2, the key is K__2, or K_2 when
                    // _alllight is set.
                    s = s + "_" + idx.ToString();
                }
                List<Correspo_Row> bradavanResult = new List<Correspo_Row>();
                // A linear scan collects every correspondence whose CLEPRODSP text equals the key
                // exactly.
                foreach (Correspo_Row cor in ((SortableBindingList<Correspo_Row>)getCorrespoTable()))
                {
                    if (cor.CLEPRODSP.ToString() == s)
                    {
                        bradavanResult.Add(cor);
                    }
                }
                // Only a unique match can supply the product code; zero or several matches fall to
                // the multi branch.
                if (bradavanResult.Count == 1)
                {
                    // A whitespace-only code counts as blank.
                    if (bradavanResult[0]["CLEPRODUIT"].ToString().ToTrim() != string.Empty)
                    {
                        newRowImp.CLEPRODUITS = bradavanResult[0].DataRow["CLEPRODUIT"];
                    }
                    else
                    {
                        // A unique match without a product code gives no row, and the plan is
                        // queued as a free update instead.
                        newRowImp = null;
                        UpdateNestDorrevikRow updateFree = new UpdateNestDorrevikRow(((Neststk_Base_Row)plan).NST_ID.ToInt32(0));
                        // The IndexOf check keeps a plan from being queued twice, provided
                        // UpdateNestDorrevikRow compares equal by NST_ID.
                        if (_listUpdateNestDorrevikRow.IndexOf(updateFree) < 0)
                        {
                            updateFree.NestingType = (Int32)Nesting_TypeEnum.NSTK_UPDATE_FREE;
                            _listUpdateNestDorrevikRow.Add(updateFree);
                        }
                    }
                }
                else // gestion multi fois
                {
                    // No row is produced here; when bnestupdate is false, the plan is simply
                    // skipped.
                    newRowImp = null;
                    if (bnestupdate == true)
                    {
                        if (bradavanResult.Count == 0) // on enregistre pour la suite
                        {
                            // Recording the plan makes later calls with bnestupdate true skip its
                            // lookup.
                            _listNeststkRow.Add(plan);
                            if (_listDescpartToImport.IndexOf(s) < 0)
                                _listDescpartToImport.Add(s);
                        }
                        else
                        {
                            int idx2;

                            // For several matches, the plan joins the MultiProduit group for this
                            // key, reusing an existing group found by IndexOf and never adding the
                            // same plan twice.
                            MultiProduit ds = new MultiProduit(s);

                            if ((idx2 = _listMultiProduit.IndexOf(ds)) < 0)
                            {
                                _listMultiProduit.Add(ds);
                            }
                            else
                            {
                                ds = _listMultiProduit[idx2];

                            }
                            if (ds.BradavanNestDorrevikRow.IndexOf(plan) < 0)
                            {
                                ds.BradavanNestDorrevikRow.Add(plan);
                            }
                        }
                    }

                }

            }
            else
                newRowImp = null;
            // Only a resolved row is appended to the import table.
            if (newRowImp != null)
                dtimp.NewRow(newRowImp);
            return newRowImp;
        }
    }
}
