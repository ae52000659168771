/*
 * Turns a list of imported stock lines into rows of the stock table for one nesting row, either by
 * updating a matching stored row or by creating a new one. Process first calls
 * GetCompanyAndCountry, which loads the country table into a field and saves any imported country
 * names that table lacks. It then walks the list, calling ExistingNestDorrevik to find a match,
 * copying fields, and resolving the country id through GetCountry against that loaded table. Lines
 * that updated a stored row are removed from the list, so afterwards it holds only the lines that
 * produced new rows. New rows are added to NestDorrevikTable but not saved here.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin.Base.Country;
using NormeLin.Plm.Nesting;
using Jalvavel.Logic.Objects;
using Math = System.Math;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace NormeLin.Plm.Neststk
{
    /// <summary>
    /// Importation des stock Neststk
    /// </summary>
    public class NestkImpToNestDorrevik
    {
        /// <summary>
        /// table des pays
        /// </summary>
        private Country_Table countryTable;
        /// <summary>
        /// retourne ou initialise la lstrows des stocks
        /// </summary>
        public List<NestDorrevikImp> BradavanNestDorrevikImp { get; set; }
        /// <summary>
        /// retourne initialise la table des stocks
        /// </summary>
        public Neststk_Table NestDorrevikTable { get; set; }
        /// <summary>
        /// ligne de nesting lié au stock
        /// </summary>
        public Nesting_Row NestingRow { get; set; }
        /// <summary>
        /// retourne ou initialise la gestion des stockages
        /// </summary>
        public bool GestStorage { get; set; }
        /// <summary>
        /// retourne ou initialise la lng=kid
        /// </summary>
        public int? LinkId { get; set; }
        /// <summary>
        /// retourne vrai si un pays a été créé
        /// </summary>
        public bool CountryCreated { get; private set; }
        /// <summary>
        /// constructeur
        /// </summary>
        public NestkImpToNestDorrevik()
        {
        }

        /// <summary>
        /// Teste la présence des pays, et les crée
        /// </summary>
        private void GetCompanyAndCountry()
        {
            // A null or empty list skips everything and leaves countryTable null, so GetCountry
            // later assigns no CTY_ID.
            if (BradavanNestDorrevikImp != null && BradavanNestDorrevikImp.Count > 0)
            {
                // Names are trimmed of blanks, upper-cased and de-duplicated, so "abc" and "ABC"
                // lead to a single lookup and at most one new country.
                List<string> bradavanNames = BradavanNestDorrevikImp.Where(nestDorrevikImp => !nestDorrevikImp.CTY_NAM.IsNullOrDbNull() && !string.IsNullOrWhiteSpace(nestDorrevikImp.CTY_NAM.ToString())).Select(nestDorrevikImp => nestDorrevikImp.CTY_NAM.ToString().ToUpperInvariant()).Distinct().ToList();
                if (bradavanNames != null && bradavanNames.Count > 0)
                {
                    // The whole country table is loaded once and kept in the field, where
                    // GetCountry reads it for every line.
                    countryTable = Country_Factory.GetAll(null);
                    foreach (string str in bradavanNames)
                    {
                        // The filter is built around the escaped name. An empty result means the
                        // name is not yet in the table.
                        if (countryTable.SelectDataRows(global::lm.iwe(258378) + StringFunctions.StringToRowFilter(str) + global::lm.iwe(258396)).Length == 0)
                        {
                            // The name is stored upper-cased, which is the same form GetCountry
                            // uses when it searches, so the new row is found there.
                            Country_Row row = new Country_Row(countryTable.GetTable()) { CTY_NAM = str };
                            countryTable.NewRow(row);
                        }
                    }
                    // A failed save is logged and the unsaved countries are rejected, so their temporary ids are not assigned. CountryCreated then stays false.
                    if (countryTable.IsUpdate(false)) { try { countryTable.FactorySave(); CountryCreated = true; } catch (Exception ex) { Log.WriteLog(ex); countryTable.RejectChanges(); } }
                }
            }
        }
        /// <summary>
        /// Teste l'existence du pays
        /// </summary>
        private void GetCountry(Neststk_Row aNestDorrevikRow, string CountryName)
        {
            // Does nothing when no country table was loaded or it is empty, so the row keeps
            // whatever CTY_ID it already had.
            if (countryTable != null && countryTable.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(CountryName))
                {
                    // The name is upper-cased to match how GetCompanyAndCountry stored it. If
                    // several rows match, the first one is taken.
                    DataRow[] listrows = countryTable.SelectDataRows(global::lm.iwe(258895) + StringFunctions.StringToRowFilter(CountryName.ToUpperInvariant()) + global::lm.iwe(233609));
                    if (listrows.Length > 0)
                    {
                        Country_Row countryRow = listrows[0].ToSpRow<Country_Row>();
                        aNestDorrevikRow.CTY_ID = countryRow.CTY_ID;
                    }
                }
            }
        }

        /// <summary>
        /// Teste si le stock est présent ou pas
        /// </summary>
        /// <param name="aNestDorrevikImp"></param>
        /// <returns></returns>
        private Neststk_Row ExistingNestDorrevik(NestDorrevikImp aNestDorrevikImp)
        {
            // Stays null unless a stored row passes both the field comparison and one of the
            // quantity rules below.
            Neststk_Row existingNestDorrevikRow = null;
            foreach (Neststk_Row nestDorrevikRow in NestDorrevikTable)
            {
                // A stored row matches only when all of these hold. Unit, material, profile,
                // company and counter ids must be equal as integers, and length and width must be
                // within 0.001. Cost, comments and closing key must be equal after trimming, with
                // a null import value counted as empty. Location and storage may match either the
                // name column or the id column. A stored filename needs an Irregular import with
                // the same filename, while an empty one matches any. An empty stored reference
                // matches any reference. An import carrying Contours never matches.
                if (nestDorrevikRow.NST_UNI.ToInt32() == aNestDorrevikImp.NST_UNI.ToInt32() && nestDorrevikRow.MAT_ID.ToInt32() == aNestDorrevikImp.MAT_ID.ToInt32() && nestDorrevikRow.PRF_ID.ToInt32() == aNestDorrevikImp.PRF_ID.ToInt32() && Math.Abs(nestDorrevikRow.NST_LEN.ToDouble() - aNestDorrevikImp.NST_LEN.ToDouble()) <= 0.001 && Math.Abs(nestDorrevikRow.NST_WDT.ToDouble() - aNestDorrevikImp.NST_WDT.ToDouble()) <= 0.001 && nestDorrevikRow.NST_CST.ToString().Trim() == aNestDorrevikImp.NST_CST_ToString().Trim() && nestDorrevikRow.COM_ID.ToInt32() == aNestDorrevikImp.COM_ID.ToInt32() && nestDorrevikRow.CNT_ID.ToInt32() == aNestDorrevikImp.CNT_ID.ToInt32() && (nestDorrevikRow.NST_FILENAME.ToString() != string.Empty ? aNestDorrevikImp.NST_TYP.ToEnumType<StockType>() == StockType.Irregular && nestDorrevikRow.NST_FILENAME.ToString() == (aNestDorrevikImp.NST_FILENAME == null ? string.Empty : aNestDorrevikImp.NST_FILENAME.ToString()) : true) && (nestDorrevikRow.NST_CMT1.ToString().Trim() == (aNestDorrevikImp.NST_CMT1 == null ? "" : aNestDorrevikImp.NST_CMT1.ToString().Trim())) && (nestDorrevikRow.NST_CMT2.ToString().Trim() == (aNestDorrevikImp.NST_CMT2 == null ? "" : aNestDorrevikImp.NST_CMT2.ToString().Trim())) && (nestDorrevikRow.NST_CMT3.ToString().Trim() == (aNestDorrevikImp.NST_CMT3 == null ? "" : aNestDorrevikImp.NST_CMT3.ToString().Trim())) && (nestDorrevikRow.NST_LOC.ToString().Trim() == (aNestDorrevikImp.NST_LOC == null ? "" : aNestDorrevikImp.NST_LOC.ToString().Trim())||nestDorrevikRow.LOC_ID.ToString().Trim()==(aNestDorrevikImp.NST_LOC == null ? "" : aNestDorrevikImp.NST_LOC.ToString().Trim())) && (nestDorrevikRow.NST_STR.ToString().Trim() == (aNestDorrevikImp.NST_STR == null ? "" : aNestDorrevikImp.NST_STR.ToString().Trim())||nestDorrevikRow.STR_ID.ToString().Trim()==(aNestDorrevikImp.NST_STR == null ? "" : aNestDorrevikImp.NST_STR.ToString().Trim())) && (nestDorrevikRow.NST_REF.ToString() == string.Empty || nestDorrevikRow.NST_REF.ToString() == aNestDorrevikImp.NST_REF_ToString()) && (nestDorrevikRow.NST_CLEIMP.ToString().Trim() == (aNestDorrevikImp.NST_CLEIMP == null ? "" : aNestDorrevikImp.NST_CLEIMP.ToString().Trim())) && aNestDorrevikImp.Contours == null)
                {
                    // Equal quantity is enough to reuse the row, whatever its type.
                    if (nestDorrevikRow.NST_QTY.ToInt32() == aNestDorrevikImp.NST_QTY.ToInt32())
                    {
                        existingNestDorrevikRow = nestDorrevikRow;
                        break;
                    }
                    // A Remnant or Scrap row of the same type with a smaller stored quantity is
                    // raised to the imported quantity and reused, e.g. stored 2 and imported 5
                    // gives 5. A stored quantity larger than the import's does not match, and the
                    // search goes on to the next row.
                    if (nestDorrevikRow.NST_QTY.ToInt32() < aNestDorrevikImp.NST_QTY.ToInt32() && nestDorrevikRow.NST_TYP.ToString().Trim() == aNestDorrevikImp.NST_TYP.ToString().Trim() && (nestDorrevikRow.NST_TYP.ToEnumType<StockType>() == StockType.Remnant || nestDorrevikRow.NST_TYP.ToEnumType<StockType>() == StockType.Scrap))
                    {
                        nestDorrevikRow.NST_QTY = aNestDorrevikImp.NST_QTY;
                        existingNestDorrevikRow = nestDorrevikRow;
                        break;
                    }
                }
            }
            // Null tells Process to create a new row.
            return existingNestDorrevikRow;
        }



        /// <summary>
        /// Traite le NestDorrevikImp en Neststk_Row
        /// </summary>
        public void Process()
        {

            // Must run before the loop so that newly saved countries are in countryTable when
            // GetCountry looks them up.
            GetCompanyAndCountry();
            NestDorrevikImp iNestDorrevikImp = null;
            bool isNew = false;
            int i = 0;
            // The count is read again on every pass because matched lines are removed during the
            // loop. BradavanNestDorrevikImp must not be null here, although GetCompanyAndCountry tolerates
            // null.
            while (i < BradavanNestDorrevikImp.Count)
            {
                
                iNestDorrevikImp = BradavanNestDorrevikImp[i];
                Neststk_Row nestDorrevikRow = ExistingNestDorrevik(iNestDorrevikImp);
                if (nestDorrevikRow == null)
                {
                    isNew = true;
                    // The new row is built against the table's schema, but it only joins the table
                    // through NewRow near the end of the pass.
                    nestDorrevikRow = new Neststk_Row(NestDorrevikTable.GetTable());
                }
                else
                {
                    // Events stay off while many fields of a stored row are rewritten, and are
                    // switched back on once the updates are done.
                    nestDorrevikRow.DisconnectAllEvent = true;
                    isNew = false;
                }
                if (nestDorrevikRow != null)
                {
                    // The nesting id and the identity fields below are set only on new rows. A
                    // matched row keeps its own material, profile, dimensions, counter and
                    // company.
                    if (isNew)
                        nestDorrevikRow.NES_ID = NestingRow.NES_ID;
                    nestDorrevikRow.NST_UNI = iNestDorrevikImp.NST_UNI;
                    if (isNew)
                    {
                        // NST_IMP is 3 when the import key, read as an integer, equals the
                        // nesting's NES_BON, and 1 otherwise. For example, key "42" with NES_BON
                        // 42 gives 3, and a blank key gives 1.
                        nestDorrevikRow.NST_IMP = iNestDorrevikImp.NST_CLEMISE_EN_BARRE != null && iNestDorrevikImp.NST_CLEMISE_EN_BARRE.ToString().Trim() != string.Empty && iNestDorrevikImp.NST_CLEMISE_EN_BARRE.ToInt32() == NestingRow.NES_BON.ToInt32() ? 3 : 1;
                        nestDorrevikRow.MAT_ID = iNestDorrevikImp.MAT_ID;
                        nestDorrevikRow.PRF_ID = iNestDorrevikImp.PRF_ID;
                        nestDorrevikRow.TRT_ID = iNestDorrevikImp.TRT_ID;
                        nestDorrevikRow.CNT_ID = iNestDorrevikImp.CNT_ID;
                        nestDorrevikRow.CNT_NAM = iNestDorrevikImp.CNT_NAM;
                        nestDorrevikRow.COM_ID = iNestDorrevikImp.COM_ID;
                        nestDorrevikRow.COM_NAM = iNestDorrevikImp.COM_NAM;
                        nestDorrevikRow.DWG_ID = iNestDorrevikImp.DWG_ID;
                        nestDorrevikRow.NST_LEN = iNestDorrevikImp.NST_LEN;
                        nestDorrevikRow.NST_WDT = iNestDorrevikImp.NST_WDT;
                        nestDorrevikRow.PLO_ID = iNestDorrevikImp.PLO_ID;
                        nestDorrevikRow.PLO_PDS = iNestDorrevikImp.PLO_PDS;
                    }
                    nestDorrevikRow.NST_CMT1 = iNestDorrevikImp.NST_CMT1;
                    nestDorrevikRow.NST_CMT2 = iNestDorrevikImp.NST_CMT2;
                    nestDorrevikRow.NST_CMT3 = iNestDorrevikImp.NST_CMT3;
                    nestDorrevikRow.NST_DATE_LIV = iNestDorrevikImp.NST_DATE_LIV;
                    nestDorrevikRow.NST_NEXT_DATE_LIV = iNestDorrevikImp.NST_NEXT_DATE_LIV;
                    nestDorrevikRow.NST_CST = iNestDorrevikImp.NST_CST.ToTrimNullable();
                    nestDorrevikRow.NST_PRI = iNestDorrevikImp.NST_PRI;
                    // The closing key is compared as nullable integers and written only when they
                    // differ, so "7" against a stored 7 leaves the stored value untouched.
                    int? iCurCleimpNb = nestDorrevikRow.NST_CLEIMP.ToInt32Nullable();
                    int? iNewCleimpNb = iNestDorrevikImp.NST_CLEIMP.ToInt32Nullable();
                    if (iCurCleimpNb != iNewCleimpNb)
                    {
                        nestDorrevikRow.NST_CLEIMP = iNestDorrevikImp.NST_CLEIMP;
                    }
                    nestDorrevikRow.NST_ORD = iNestDorrevikImp.NST_ORD.ToTrimNullable();
                    nestDorrevikRow.NST_SUP = iNestDorrevikImp.NST_SUP.ToTrimNullable();
                    nestDorrevikRow.NST_CER = iNestDorrevikImp.NST_CER;
                    nestDorrevikRow.NST_REF = iNestDorrevikImp.NST_REF;

                    // With the supplies module, company stock management and no positive
                    // StockLinkId, both the id columns and the name columns are filled. An id is
                    // written only when its value is positive.
                    if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && CurrentCompany.StockManagement && Param.StockLinkId <= 0)
                    {
                        
                        if (iNestDorrevikImp.NST_STR.ToInt32() > 0)
                        {
                            nestDorrevikRow.STR_ID = iNestDorrevikImp.NST_STR;
                        }
                        nestDorrevikRow.NST_STR = iNestDorrevikImp.NST_STR;
                        nestDorrevikRow.STR_NAM = iNestDorrevikImp.STR_NAM;
                        if (iNestDorrevikImp.NST_LOC.ToInt32() > 0)
                        {
                            nestDorrevikRow.LOC_ID = iNestDorrevikImp.NST_LOC;
                        }
                        nestDorrevikRow.NST_LOC = iNestDorrevikImp.NST_LOC;
                        nestDorrevikRow.LOC_NAM = iNestDorrevikImp.LOC_NAM;
                    }
                    else
                    {
                        // In storage management, only the ids are set, and only when positive,
                        // leaving the name columns untouched. Otherwise only the raw values are
                        // copied into the name columns.
                        if (GestStorage)
                        {
                            if (iNestDorrevikImp.NST_STR.ToInt32() > 0)
                            {
                                nestDorrevikRow.STR_ID = iNestDorrevikImp.NST_STR;
                            }
                            if (iNestDorrevikImp.NST_LOC.ToInt32() > 0)
                            {
                                nestDorrevikRow.LOC_ID = iNestDorrevikImp.NST_LOC;
                            }
                        }
                        else {
                            nestDorrevikRow.NST_STR = iNestDorrevikImp.NST_STR;
                            nestDorrevikRow.NST_LOC = iNestDorrevikImp.NST_LOC;
                        }
                    }

                    // The quantity and type are overwritten from the import for new and matched
                    // rows alike.
                    nestDorrevikRow.NST_QTY = iNestDorrevikImp.NST_QTY;
                    nestDorrevikRow.NST_TYP = iNestDorrevikImp.NST_TYP;
                    nestDorrevikRow.NST_GUID = iNestDorrevikImp.NST_GUID;
                    nestDorrevikRow.NST_FILENAME = iNestDorrevikImp.NST_FILENAME;
                    nestDorrevikRow.LNK_ID = LinkId;
                    if (isNew)
                    {
                        // Creation and modification dates are set only on new rows. A matched
                        // row's DATM is not changed here.
                        nestDorrevikRow.DATC = DateTime.Now;
                        nestDorrevikRow.DATM = DateTime.Now;
                    }

                    // With a country name, the id comes from the lookup in countryTable. With no
                    // name, the imported CTY_ID is copied as is.
                    if (!iNestDorrevikImp.CTY_NAM.IsNullOrDbNull())
                    {
                        GetCountry(nestDorrevikRow, iNestDorrevikImp.CTY_NAM.ToString());
                    }
                    else
                    {
                        nestDorrevikRow.CTY_ID = iNestDorrevikImp.CTY_ID;
                    }
                    nestDorrevikRow.OTHER_CNT_ID = iNestDorrevikImp.OTHER_CNT_ID;
                    nestDorrevikRow.OTHER_COM_ID = iNestDorrevikImp.OTHER_COM_ID;
                    // NST_LCK is set by a series of checks where a later hit overrides an earlier
                    // one. Another country or group at the configured stock level, or another
                    // nesting, gives 1. Another company that differs from the current one, or an
                    // import error, gives 2. The lock is never cleared here, so a matched row
                    // keeps its previous lock when no check applies.
                    if ((Param.StockLevel == StockLevelManagement.St_country && iNestDorrevikImp.OTHER_CNT_ID.ToInt32() > 0) || (Param.StockLevel == StockLevelManagement.St_groupC && iNestDorrevikImp.OTHER_COM_ID.ToInt32() > 0))
                    {
                        nestDorrevikRow.NST_LCK = 1;
                    }
                    nestDorrevikRow.OTHER_NES_ID = iNestDorrevikImp.OTHER_NES_ID;
                    nestDorrevikRow.OTHER_NES_BON = iNestDorrevikImp.OTHER_NES_BON;
                    nestDorrevikRow.OTHER_NES_STA = iNestDorrevikImp.OTHER_NES_STA;
                    nestDorrevikRow.OTHER_NES_MEF_DAT_PROD = iNestDorrevikImp.OTHER_NES_MEF_DAT_PROD;
                    if (iNestDorrevikImp.OTHER_NES_ID.ToInt32() > 0)
                    {
                        nestDorrevikRow.NST_LCK = 1;
                    }
                    nestDorrevikRow.OTHER_CPY_ID = iNestDorrevikImp.OTHER_CPY_ID;
                    nestDorrevikRow.OTHER_CPY_NAM = iNestDorrevikImp.OTHER_CPY_NAM;
                    if (iNestDorrevikImp.OTHER_CPY_ID.ToInt32() > 0 && iNestDorrevikImp.OTHER_CPY_ID.ToInt32() != CurrentCompany.ID)
                    {
                        nestDorrevikRow.NST_LCK = 2;
                    }
                    // A null or empty error leaves both NST_LCK and NST_ERR unchanged.
                    if (iNestDorrevikImp.IMP_ERR != null)
                    {
                        if (!string.IsNullOrEmpty(iNestDorrevikImp.IMP_ERR.ToString()))
                        {
                            nestDorrevikRow.NST_LCK = 2;
                            nestDorrevikRow.NST_ERR = iNestDorrevikImp.IMP_ERR.ToString();
                        }
                    }
                    if (isNew)
                    {
                        // Only new rows are added to the table. A matched row is already part of
                        // it.
                        NestDorrevikTable.NewRow(nestDorrevikRow);
                    }
                    else
                    {
                        // Events are switched back on now that all fields of the matched row have
                        // been written.
                        nestDorrevikRow.DisconnectAllEvent = false;
                        // The matched line is removed, and the decrement is cancelled by the i++
                        // below, so the element that shifted into this slot is processed next. For
                        // example, with [A,B,C], if A matches at i=0, A is removed, i goes to -1
                        // and back to 0, and B is processed.
                        BradavanNestDorrevikImp.RemoveAt(i);
                        i--;
                    }

                }
                // Lines that became new rows stay in the list, so the index moves past them.
                i++;
            }
        }
    }
}
