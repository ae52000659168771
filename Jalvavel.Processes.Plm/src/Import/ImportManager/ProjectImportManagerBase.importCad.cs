/*
 * Builds the landing table of imported CAD parts and marks each row as new, changed or unchanged
 * against the parts already stored for its project. For each project, every part is first matched
 * to a catalogue product when it is a fastener, which can rename it and the key-assembly entries
 * that point to it. Each part is then added or compared with its stored row, and the comparison
 * tree nodes are refreshed. A per-project pass then gives short shared names to product rows whose
 * names have three comma-separated fields. Changed parts go on to template handling before one
 * bulk save and the final filling event.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Base.Family;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.Import.Bridador_Part;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ship.Interaction;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using VelviLor;
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using ZalneBex.Base;
using Jalvavel.Pni.Base;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.NotchTool;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// Imports every part of every project into the bridadorPartTable landing table, matching fasteners to
        /// the catalogue and updating existing parts, then saves bridadorPartTable in one bulk call. Both lookup
        /// tables must exist, or the import stops with an exception before anything is written.
        /// </summary>
        private void importCad()
        {
            Log.WriteLog(LogEventType.Information, "start import project cad", "", "");
            // Two decimals, comma separator, millimetres, metric; the unit is reset for each
            // updated part before its length and width cells are written.
            UnitConverter unitConvert = new UnitConverter(2, DecimalSeparator.Comma, Unite.Millimeter, MeasurementType.Metric);

            // Recreated on each run, so profile-name markers from an earlier import never carry
            // over.
            partsWithGeneratedProfileName = new HashSet<string>();

            // Both lookup tables are keyed on project ID and part name, the same pair later placed
            // in prjPartKey.
            partTable = Part_Factory.GetForImport(noImport);
            if (partTable == null) { throw new Exception("e-Commerce : Table des pièces introuvable"); }
            partTable.SetPrimaryKey("COM_ID", "PCE_NAM");

            partToolTable = NormeLin.Plm.PartTool.PartTool_Factory.GetForImport(noImport);
            if (partToolTable == null) { throw new Exception("e-Commerce : Table des outillages introuvable"); }
            partToolTable.SetPrimaryKey("COM_ID", "PCE_NAM");

            // The landing table starts empty and is keyed on project name rather than ID, which is
            // why duplicate checks below pass pi.COM_NAM.
            bridadorPartTable = Bridador_Part_Factory.GetTblEmpty();
            bridadorPartTable.SetPrimaryKey("COM_NAM", "PCE_NAM");

            BeginStep("import project cad");

            bool isUpdated = false;
            bool hasBolt = false;
            // Maps stored part ID to its import data for parts whose comparison found a change;
            // Dictionary.Add throws if the same part ID is added twice.
            Dictionary<int, Part_Import> lp_PartToUpdate = new Dictionary<int, Part_Import>();

            foreach (Project_Import ip in importFillingManager.BradavanProject)
            {
                // True when the project is not flagged as newly added (BOO_ADD other than 1); only
                // then are stored parts looked up.
                bool isnull = !(ip.BOO_ADD == 1);
                int prjId = ip.COM_ID;
                // Reused for every part of the project: slot 0 stays the project ID and slot 1 is
                // overwritten with each part name before the lookup.
                object[] prjPartKey = new object[2] { prjId, null };

                foreach (Part_Import pi in ip.BradavanPart)
                {
                    // Fasteners are matched to the product catalogue only when product management
                    // is off; otherwise they follow the normal part path unchanged.
                    if (pi.BOO_BOLT == 1 && !Param.GestionProduit)
                    {
                        hasBolt = true;
                        var prdTrt = pi.PRD_TRT?.ToUpper();
                        // The treatment is upper-cased with a null-safe call, so a part with no
                        // treatment still reaches RecupID with null.
                        var familyID = RecupID(prdTrt, treatmentKeys);
                        Funct_Fam_Row familyFuncType = null;
                        if (pi.PRD_FAM != null)
                        {
                            familyFuncType = functFamTable.FindName(pi.PRD_FAM.ToUpper());
                        }
                        // With no family or an unknown family, the default unit counter7 is used.
                        int primaryUnitID = familyFuncType == null ? counter7 : familyFuncType.FAM_ID.ToInt32();

                        // The search key combines the treatment ID and the family's unit ID with
                        // the part's own fields; the equal key found in productKeys supplies the
                        // product table ID.
                        var productBaseKey = pi.ToProductBaseKey(familyID.ToInt32(), primaryUnitID);
                        Base_Key prdBaseKeyFind = productKeys.Find(k => k.Equals(productBaseKey));

                        Product_Row prdRow = null;
                        if (prdBaseKeyFind != null)
                            prdRow = productTable.FindPrimaryKey(prdBaseKeyFind.ID);
                        if (prdRow != null)
                        {
                            // A matched fastener takes the product ID, a product-derived name and
                            // the catalogue unit weight in place of its CAD weight.
                            pi.PRD_ID = prdRow.PRD_ID.ToInt32();
                            string oldName = pi.PCE_NAM.ToString();
                            pi.PCE_NAM = pi.GetProductPartName();
                            pi.PCE_PDS_CAD = prdRow.PRD_UNI_WEIGHT.ToString();
                            // Key-assembly entries of the same component that still use the old
                            // part name are moved to the new name; when another entry of that
                            // component already has the new name, this one gets a "CRU" prefix
                            // instead.
                            foreach (var keyAssImport in ip.BradavanKeyAss)
                            {
                                if (keyAssImport.COM_NAM.ToString() == pi.COM_NAM.ToString() && keyAssImport.PCE_NAM.ToString() == oldName)
                                {
                                    if (ip.BradavanKeyAss.Find(f => f.COM_NAM.ToString() == keyAssImport.COM_NAM.ToString() && f.PCE_NAM.ToString() == pi.PCE_NAM.ToString()) != null)
                                    {
                                        keyAssImport.SetProductPartName("CRU" + pi.PCE_NAM);
                                    }
                                    else
                                    {
                                        keyAssImport.SetProductPartName(pi.PCE_NAM.ToString());
                                    }
                                }
                            }
                            // Another fastener of the same component has already produced this
                            // product name, so this part is counted as handled and skipped, and
                            // only one row per product name remains.
                            if ((bridadorPartTable.FindPrimaryKey(pi.COM_NAM, pi.PCE_NAM) != null))
                            {
                                IgnoreData_Import_ValidRowEvent(Ctes.Part);
                                continue;

                            }
                        }
                    }

                    Part_Row pr = null;
                    // New projects and projects with no positive ID always go down the add path.
                    if (isnull && prjId > 0)
                    {
                        prjPartKey[1] = pi.PCE_NAM;
                        pr = partTable.FindPrimaryKey(prjPartKey);
                    }
                    if (pr == null)
                    {
                        // No stored part with this name exists, so the row is filled as an
                        // addition (flag true) and marked BOO_ADD = 1.
                        Bridador_Part_Row add_ptr = new Bridador_Part_Row(bridadorPartTable.GetTable());
                        FillBridadorPart(pi, bridadorPartTable, add_ptr, prjId, true, null, null);
                        add_ptr.BOO_ADD = 1;
                        needRefresh3D = true;
                        // With revision management on, the trimmed project name is recorded once
                        // per project so its revision can be handled later.
                        if (Param.GestionRevision && bradavanProjectUpdate.IndexOf(add_ptr.COM_NAM.ToString().Trim()) == -1)
                            bradavanProjectUpdate.Add(add_ptr.COM_NAM.ToString().Trim());
                        counter1++;
                    }
                    else
                    {
                        // Manager updates on the stored row stay suspended until DisposeManager
                        // below, while the landing row's values are copied into it and compared.
                        pr.SuspendManagerUpdating = true;
                        Bridador_Part_Row lp_ptr = new Bridador_Part_Row(bridadorPartTable.GetTable());
                        lp_ptr.PCE_ID = pr.PCE_ID;
                        FillBridadorPart(pi, bridadorPartTable, lp_ptr, prjId, false, null, null);
                        // When the import did not read this field, the stored value is kept so the
                        // comparison does not see a spurious change.
                        if (!pi.PceDorrevikRead)
                        {
                            lp_ptr.PCE_DORREVIK = pr.PCE_DORREVIK;
                        }

                        // The revision always comes from the stored part, so the import never sets
                        // it directly.
                        lp_ptr.PCE_REV = pr.PCE_REV;

                        // The landing values are written into the stored row first; HasChanged
                        // then reports whether that write changed anything.
                        lp_ptr.SetInPartRow(pr);
                        if (HasChanged(pr))
                        {
                            // Only a change of PCE_REV on the stored row queues the part for
                            // shipping updates; the shipping manager is created on the first such
                            // part.
                            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement) && partTable.IsFieldUpdate(pr.DataRow, "PCE_REV"))
                            {
                                if (shipInteractionManager1 == null)
                                    shipInteractionManager1 = new ShipInteractionManager(Level.Part);
                                shipInteractionManager1.UpdatedData.Add(new UpdateData() { Level = Level.Part, ID = pr.PCE_ID.ToInt32() });
                            }
                            isUpdated = true;

                            // Description, comments, approval, code and source are taken back from
                            // the stored part, so an update leaves these fields as they were in
                            // the database.
                            lp_ptr.PCE_DES = pr.PCE_DES;
                            lp_ptr.PCE_CMT1 = pr.PCE_CMT1;
                            lp_ptr.PCE_CMT2 = pr.PCE_CMT2;
                            lp_ptr.PCE_CMT3 = pr.PCE_CMT3;
                            lp_ptr.PCE_APP = pr.PCE_APP;
                            lp_ptr.PCE_COD = pr.PCE_COD;
                            lp_ptr.COM_SRC = pr.COM_SRC;
                            lp_ptr.PCE_SRC = pr.PCE_SRC;
                            lp_ptr.BOO_ADD = 0;
                            needRefresh3D = true;

                            if (Param.GestionRevision && bradavanProjectUpdate.IndexOf(lp_ptr.COM_NAM.ToString().Trim()) == -1)
                                bradavanProjectUpdate.Add(lp_ptr.COM_NAM.ToString().Trim());

                            // Changed parts are gathered here and passed to AddTemplatedParts
                            // after all projects are done.
                            lp_PartToUpdate.Add(pr.PCE_ID.ToInt32(), pi);
                        }
                        else
                        {
                            isUpdated = false;
                            // BOO_ADD = 2 marks a stored part that the import left unchanged;
                            // changed parts get 0 and new ones 1.
                            lp_ptr.BOO_ADD = 2;
                        }

                        pr.DisposeManager();



                        unitConvert.SP_Unite = (Unite)Convert.ToInt32(lp_ptr.PCE_UNI);

                        // Nodes are looked up by project name and part name; only nodes whose
                        // parent already has an attached element get a new element for this part.
                        List<ICompareNode> vPartNodeList = GetComparePartNodePLMList(ip.COM_NAM, pi.PCE_NAM, Level.Part);
                        if (vPartNodeList != null) /*Modif de l'état du noeud de btf*/
                        {
                            foreach (ICompareNode vPartNode in vPartNodeList)
                            {
                                if (vPartNode.ParentElement.ElementAttached != null)
                                {
                                    ICompareNode vElementUpdated = GetNewCompareNode(pi.PCE_NAM, lp_ptr.PCE_ID.ToInt32(), Level.Part, false);
                                    vElementUpdated.Graphics = (GraphicsObject)lp_ptr.Graphics;
                                    vElementUpdated.CreateStringCell("PRF", pi.PCE_PRF, null);
                                    vElementUpdated.CreateStringCellConvert("LEN", Convert.ToDouble(lp_ptr.PCE_LEN), unitConvert);
                                    vElementUpdated.CreateStringCellConvert("WDT", Convert.ToDouble(lp_ptr.PCE_WDT), unitConvert);
                                    vElementUpdated.CreateStringCell("MAT", pi.PCE_MAT, null);

                                    // isUpdated holds the result of the most recent HasChanged
                                    // call that returned true; when set, the node is flagged as
                                    // updated and its profile, length, width and material
                                    // comparisons are logged.
                                    if (isUpdated)
                                    {
                                        vElementUpdated.StateNode = StateNode.Update;

                                        LogMatchingResultEvent(vPartNode, vElementUpdated, "PRF");
                                        LogMatchingResultEvent(vPartNode, vElementUpdated, "LEN");
                                        LogMatchingResultEvent(vPartNode, vElementUpdated, "WDT");
                                        LogMatchingResultEvent(vPartNode, vElementUpdated, "MAT");
                                    }
                                    vPartNode.ElementAttached = vElementUpdated;
                                }
                            }
                        }



                    }


                    if (pi.autoGenerateProfileName)
                    {
                        // The key is the project name and final part name joined by "_", so a
                        // renamed fastener is recorded under its product-derived name.
                        partsWithGeneratedProfileName.Add(ip.COM_NAM + "_" + pi.PCE_NAM);
                    }


                    // Every part that reaches this point raises the valid-row event, whether it
                    // was added, changed or unchanged.
                    IgnoreData_Import_ValidRowEvent(Ctes.Part);
                }
                if (hasBolt)
                {
                    // pour les crémaillères, il faut regrouper les pièces qui ont le même begin de nom
                    List<string> bradavanBeginPceNames = new List<string>();
                    List<string> bradavanBeginPceNames2 = new List<string>();

                    // Every landing row with a product ID is visited, including rows added for
                    // earlier projects.
                    foreach (Bridador_Part_Row item in bridadorPartTable)
                    {
                        if (!item.PRD_ID.IsNullOrDbNull())
                        {
                            try
                            {
                                var oldName = item.PCE_NAM.ToString();
                                string[] val = oldName.Split(',');

                                // Only names with exactly three comma-separated fields are
                                // renamed; the middle field "d" or "t" selects one of two lists,
                                // and any other value leaves index at -1.
                                if (val.Length == 3)
                                {
                                    var index = -1;
                                    if (val[1] == "d")
                                    {
                                        if (!bradavanBeginPceNames.Contains(val[2])) { bradavanBeginPceNames.Add(val[2]); }
                                        // The index is the position of the third field in its
                                        // list, so rows sharing that field share an index:
                                        // "M12,d,A" becomes "e-com_d_0_M12", a later "M16,d,A"
                                        // becomes "e-com_d_0_M16", and "M12,t,B" becomes
                                        // "e-com_t_0_M12".
                                        index = bradavanBeginPceNames.IndexOf(val[2]);
                                    }
                                    if (val[1] == "t")
                                    {
                                        if (!bradavanBeginPceNames2.Contains(val[2])) { bradavanBeginPceNames2.Add(val[2]); }
                                        index = bradavanBeginPceNames2.IndexOf(val[2]);
                                    }

                                    if (index >= 0)
                                    {
                                        var bradavanKeyAss = ip.BradavanKeyAss.Where(w => w.PCE_NAM == oldName).ToList();
                                        {
                                            // The first matching key-assembly entry takes the new
                                            // row name and every later one gets a "CRU" prefix on
                                            // its current name.
                                            for (int i = 1; i < bradavanKeyAss.Count; i++)
                                            {
                                                bradavanKeyAss[i].SetProductPartName("CRU" + bradavanKeyAss[i].PCE_NAM);
                                            }
                                            // With no key-assembly entry using the old name, the
                                            // row keeps its old name.
                                            if (bradavanKeyAss.Count > 0)
                                            {
                                                item.PCE_NAM = $"e-com_{val[1][0]}_{index}_{val[0]}";
                                                bradavanKeyAss[0].SetProductPartName(item.PCE_NAM.ToString());

                                                if (isnull && prjId > 0)
                                                {
                                                    // For an existing project, a stored part already
                                                    // carrying the new short name turns the row into
                                                    // BOO_ADD = 2.
                                                    if (partTable.FindName(prjId, item.PCE_NAM.ToString()) != null) //alors il exists en base et doit être updaté
                                                    {
                                                        item.BOO_ADD = 2;
                                                    }
                                                }
                                            }
                                        }


                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            // Runs after all projects are processed, using only the parts whose comparison found a
            // change.
            AddTemplatedParts(lp_PartToUpdate);

            // All added, changed and unchanged rows of every project are written in this single
            // bulk call, after the comparison tree and key-assembly names have been updated.
            ConnexionManager.PlmMain.SaveBulk(bridadorPartTable, "TFI Save", false);



            Import_FillingEvent();
            Log.WriteLog(LogEventType.Information, "finish import project cad", "", "");

        }
    }
}
