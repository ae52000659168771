/*
 * Records an extra quantity of a nested part under a companion project whose name is the source
 * project's name plus a configured suffix. OnRun finds or creates, in order, that project, a
 * drawing and an assembly under it, a drawing–assembly link and a part, saving each new row at
 * once so the next step can read its id. It then adds the quantity to the matching rows of the
 * caller's fabdet and nestdet tables, or creates them, which are changed in memory and not saved
 * here. A new nestdet row is filled by SetPropertiesFromNestdet, which uses GetPriority to choose
 * its priority.
 */
using Data = NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class AddAdditionalQtyProcess : ApplicationProcess<object, AddAdditionalQtyProcessResult>
    {
        /// <summary>
        /// The amount added at every later step: the part copy, the KeyAss link quantity and item
        /// rows, the fabdet LMF_QTY and the nestdet NED_QTY.
        /// </summary>
        private int newquantity;
        /// <summary>
        /// The row whose project, drawing, assembly and part are mirrored into the companion
        /// project; its values are copied but it is not modified here.
        /// </summary>
        private Nestdet_Row nestdetSourceRow;
        /// <summary>
        /// Caller's fabdet table, changed in place by OnRun; it must hold at least one row when a
        /// new fabdet row is needed, because that row copies DWG_CAT and MEF_ID from the first row.
        /// </summary>
        private Fabdet_Table fabdetTable;
        private Nestdet_Table nestdetTable;
        /// <summary>
        /// Nesting id handed to GetPriority, which uses it only when the source row's NES_ID is not
        /// positive.
        /// </summary>
        private int nesIdProvisoire;
        /// <summary>
        /// Passed unchanged to GetPriority; when it is null there, GetPriority loads a table for
        /// the nesting id for that one call.
        /// </summary>
        private Project_Table projectTable;
        private Drawing_Table drawingTable;

        public override string Name
        {
            get
            {
                return "AddAdditionalQtyProcess";
            }
        }

        public override string Text
        {
            get
            {
                return Jalvavel.Processes.Plm.Com.Message.AddAdditionalQtyProcessText;
            }
        }

        /// <summary>
        /// Only stores its arguments; nothing is checked or loaded until OnRun runs.
        /// </summary>
        public AddAdditionalQtyProcess(Nestdet_Row nestdetSourceRow, Fabdet_Table fabdetTable, Nestdet_Table nestdetTable, int quantity, int nesIdProvisoire, 
            Project_Table projectTable, Drawing_Table drawingTable)
        {
            this.newquantity = quantity;
            this.nestdetSourceRow = nestdetSourceRow;
            this.fabdetTable = fabdetTable;
            this.nestdetTable = nestdetTable;
            this.nesIdProvisoire = nesIdProvisoire;
            this.projectTable = projectTable;
            this.drawingTable = drawingTable;

        }

        /// <summary>
        /// Each block below depends on ids from the blocks before it, so the order project,
        /// drawing, assembly, link, part, fabdet, nestdet cannot be changed.
        /// </summary>
        protected override void OnRun(RunParam<object, AddAdditionalQtyProcessResult> param)
        {
            Nestdet_Row nestdetNewRow = null;

            //INITIALISATION DES CIBLES ADDITIONALQTY
            Project_Table projectTableSource = Project_Factory.GetById(nestdetSourceRow.COM_ID.ToInt32(), null);
            // The source row's COM_ID must resolve to a project, since its COM_NAM is read on the
            // next line.
            Project_Row projectRowSource = projectTableSource.FirstOrDefault();
            // The companion project is looked up by name inside the current company; for a project
            // named P100 and a trimmed suffix S the name searched is P100S, so every addition for
            // that project lands in the same companion.
            Project_Row projectRowAdditionalQty = Project_Factory.GetProjectByName(CurrentCompany.ID, ((projectRowSource.COM_NAM).ToString() + ValvoNia.Base.Param.MefQtyAddPostFix.Trim())).FirstOrDefault();

            // Created only on the first addition for this source project; later runs find it by
            // name and reuse it.
            if(projectRowAdditionalQty == null)
            {
                projectRowAdditionalQty = new Project_Row(projectTableSource.GetTable());
                projectRowAdditionalQty.CPY_ID = CurrentCompany.ID.ToString();
                projectRowAdditionalQty.CNT_ID = projectRowSource.CNT_ID;
                projectRowAdditionalQty.COM_NAM = ((projectRowSource.COM_NAM).ToString() + ValvoNia.Base.Param.MefQtyAddPostFix.Trim());
                projectRowAdditionalQty.COM_ORI = 0;
                // COM_SRC keeps the source project's name on the companion row.
                projectRowAdditionalQty.COM_SRC = (projectRowSource.COM_NAM).ToString();
                projectRowAdditionalQty.COM_CAT = projectRowSource.COM_CAT;
                // The row is saved straight away, before its COM_ID is read by CreateProjectSrc
                // and by every lookup below.
                projectTableSource.NewRow(projectRowAdditionalQty);
                using (Data.SP_Database db = new Data.SP_Database())
                {
                    db.Add(projectTableSource);
                    db.Save();
                }
                // Links the source project id to the companion project id.
                Project_Factory.CreateProjectSrc(projectRowSource.COM_ID.ToInt32(), projectRowAdditionalQty.COM_ID.ToInt32());
            }

            Drawing_Table drawingTableTmp = Drawing_Factory.GetById(nestdetSourceRow.DWG_ID.ToInt32(), false);
            Drawing_Row drawingRowSource = drawingTableTmp.FirstOrDefault();
            // When the source drawing cannot be loaded, the drawing name falls back to the trimmed
            // suffix itself.
            string drawingRowName = ValvoNia.Base.Param.MefQtyAddPostFix.Trim();
            if (drawingRowSource != null)
            {
                drawingRowName = (drawingRowSource.DWG_NAM).ToString();
            }
            // Drawings are matched by name within the companion project, so one companion drawing
            // serves every addition from a same-named source drawing.
            Drawing_Row drawingAdditionalQty = Drawing_Factory.GetByProjectIdAndDrawingName(projectRowAdditionalQty.COM_ID.ToInt32(), drawingRowName).FirstOrDefault();

            if (drawingAdditionalQty == null)
            {
                drawingAdditionalQty = new Drawing_Row(drawingTableTmp.GetTable());
                drawingAdditionalQty.COM_ID = projectRowAdditionalQty.COM_ID.ToInt32();
                drawingAdditionalQty.DWG_NAM = drawingRowName;
                // A new drawing takes its category from the source project, not from the source
                // drawing.
                drawingAdditionalQty.DWG_CAT = projectRowSource.COM_CAT;
                drawingTableTmp.NewRow(drawingAdditionalQty);
                using (Data.SP_Database db = new Data.SP_Database())
                {
                    db.Add(drawingTableTmp);
                    db.Save();
                }
            }

            Assembly_Table assmemblyTableTmp = Assembly_Factory.GetById(nestdetSourceRow.ASS_ID.ToInt32(), false);
            Assembly_Row assemblyRowSource = assmemblyTableTmp.FirstOrDefault();
            // As with the drawing, a missing source assembly makes the trimmed suffix the assembly
            // name.
            string assemblyRowName = ValvoNia.Base.Param.MefQtyAddPostFix.Trim();
            if (assemblyRowSource != null)
            {
                assemblyRowName = (assemblyRowSource.ASS_NAM).ToString();
            }
            // Assemblies are likewise matched by name within the companion project.
            Assembly_Row assemblyAdditionalQty = Assembly_Factory.GetByAssNamAndComId(assemblyRowName, projectRowAdditionalQty.COM_ID.ToInt32()).FirstOrDefault();

            if (assemblyAdditionalQty == null)
            {
                assemblyAdditionalQty = new Assembly_Row(assmemblyTableTmp.GetTable());
                assemblyAdditionalQty.COM_ID = projectRowAdditionalQty.COM_ID.ToInt32();
                assemblyAdditionalQty.ASS_NAM = assemblyRowName;
                assmemblyTableTmp.NewRow(assemblyAdditionalQty);
                using (Data.SP_Database db = new Data.SP_Database())
                {
                    db.Add(assmemblyTableTmp);
                    db.Save();
                }
            }

            // The drawing–assembly link is made only once per pair; when it already exists its
            // quantity is left unchanged.
            KeyDwg_Table keyDwgTable = KeyDwg_Factory.GetByDwgIdAndAssId(drawingAdditionalQty.DWG_ID.ToInt32(), assemblyAdditionalQty.ASS_ID.ToInt32());

            if (keyDwgTable.Count == 0)
            {
                KeyDwg_Row keyDwgRow = new KeyDwg_Row(keyDwgTable.GetTable());
                keyDwgRow.DWG_ID = drawingAdditionalQty.DWG_ID.ToInt32();
                keyDwgRow.ASS_ID = assemblyAdditionalQty.ASS_ID.ToInt32();
                keyDwgRow.KEYD_QTY = 1;
                keyDwgTable.NewRow(keyDwgRow);

                KeyDwg_Item_Table keyDwgItemTable = KeyDwg_Item_Factory.GetByAssId(-1);
                // The loop body runs exactly once, so one item row goes with the new link,
                // matching KEYD_QTY of 1.
                for (int j = 0; j < 1; j++)
                {
                    KeyDwg_Item_Row keyDwgItem = new KeyDwg_Item_Row(keyDwgItemTable.GetTable());
                    keyDwgItem.DWG_ID = drawingAdditionalQty.DWG_ID.ToInt32();
                    keyDwgItem.ASS_ID = assemblyAdditionalQty.ASS_ID.ToInt32();
                    keyDwgItemTable.NewRow(keyDwgItem);
                }
                // The link and its item row are saved together in one Save call.
                using (Data.SP_Database db = new Data.SP_Database())
                {
                    db.Add(keyDwgTable);
                    db.Add(keyDwgItemTable);

                    db.Save();
                }

            }

            // The source part must exist, because its PCE_NAM is read without a null check.
            Part_Row partRowTmp = Part_Factory.GetById(nestdetSourceRow.PCE_ID.ToInt32(), false).FirstOrDefault();
            string partRowName = (partRowTmp.PCE_NAM).ToString();
            // Parts are matched by source part name within the companion project; this decides
            // between copying the part and raising the quantity of an existing copy.
            Part_Row partAdditionalQty = Part_Factory.GetByPceNamAndComId(partRowName, projectRowAdditionalQty.COM_ID.ToInt32()).FirstOrDefault();
            if (partAdditionalQty == null)
            {
                ContractElement assemmblyContract = new ContractElement(ValvoNia.Base.Enums.Level.ASSEMBLY, assemblyAdditionalQty.ASS_ID.ToInt32());
                // Copies the source part's contract elements under the companion assembly, passing
                // the part name and newquantity; its return value is not used.
                Data.Base.Contract.Contract_Factory.CopieContractElements(new ContractElement(ValvoNia.Base.Enums.Level.Part, partRowTmp.PCE_ID.ToInt32()), assemmblyContract, partRowName, newquantity, false, null);

                // The copied part is found again by name and companion project, and that table is
                // the one saved below with PCE_CHK set.
                Part_Table partTable = Part_Factory.GetByPceNamAndComId(partRowName, projectRowAdditionalQty.COM_ID.ToInt32(), null);
                partAdditionalQty = partTable.FirstOrDefault();
                partAdditionalQty.PCE_CHK = partRowTmp.PCE_CHK;

                PartTool_Table partToolTableSource = PartTool_Factory.GetByPceId(nestdetSourceRow.PCE_ID.ToInt32(), false);
                PartTool_Table partToolTableAdditionalQty = PartTool_Factory.GetByPceId(partAdditionalQty.PCE_ID.ToInt32(), false);
                // Source tools are copied only when the new part has no tool with the same TOL_ID,
                // so a tool id is never duplicated; quantities and settings are copied while
                // PTO_REV restarts at 0.
                foreach (PartTool_Row partToolSourceRow in partToolTableSource)
                {
                    if (!partToolTableAdditionalQty.Any(t => t.TOL_ID.ToInt32() == partToolSourceRow.TOL_ID.ToInt32()))
                    {
                        PartTool_Row partToolAdditionalQty = new PartTool_Row(partToolTableAdditionalQty.GetTable());
                        partToolAdditionalQty.PCE_ID = partAdditionalQty.PCE_ID;
                        partToolAdditionalQty.TOL_ID = partToolSourceRow.TOL_ID;
                        partToolAdditionalQty.PTO_QTY = partToolSourceRow.PTO_QTY;
                        partToolAdditionalQty.PTO_QT1 = partToolSourceRow.PTO_QT1;
                        partToolAdditionalQty.PTO_QT2 = partToolSourceRow.PTO_QT2;
                        partToolAdditionalQty.PTO_QT3 = partToolSourceRow.PTO_QT3;
                        partToolAdditionalQty.PTO_QT4 = partToolSourceRow.PTO_QT4;
                        partToolAdditionalQty.PTO_STD = partToolSourceRow.PTO_STD;
                        partToolAdditionalQty.PTO_REV = 0;
                        partToolAdditionalQty.PTO_USI = partToolSourceRow.PTO_USI;
                        partToolTableAdditionalQty.NewRow(partToolAdditionalQty);
                    }
                }
                // The part change and the new tool rows are saved together.
                using (Data.SP_Database db = new Data.SP_Database())
                {
                    db.Add(partTable);
                    db.Add(partToolTableAdditionalQty);

                    db.Save();
                }

            }
            else
            {
                // For a part that already exists, the assembly link quantity grows by newquantity
                // and one item row is added per piece. With a newquantity of 3, for example, three
                // KeyAss_Item rows are added. When no link exists yet, one is created with
                // newquantity.
                KeyAss_Table keyAssTable = KeyAss_Factory.GetByPceIdAndAssId(partAdditionalQty.PCE_ID.ToInt32(), assemblyAdditionalQty.ASS_ID.ToInt32());
                if (keyAssTable.Count == 0)
                {
                    KeyAss_Row keyAssRow = new KeyAss_Row(keyAssTable.GetTable());
                    keyAssRow.PCE_ID = partAdditionalQty.PCE_ID.ToInt32();
                    keyAssRow.ASS_ID = assemblyAdditionalQty.ASS_ID.ToInt32();
                    keyAssRow.KEYR_QTY = newquantity;
                    keyAssTable.NewRow(keyAssRow);
                }
                else
                    keyAssTable[0].KEYR_QTY = keyAssTable[0].KEYR_QTY.ToInt32() + newquantity;

                // When newquantity is zero or negative the loop adds no item rows, although the
                // link quantity still changes by that amount.
                KeyAss_Item_Table keyAssItemTable = KeyAss_Item_Factory.GetByAssId(-1);
                for (int j = 0; j < newquantity; j++)
                {
                    KeyAss_Item_Row keyAssItem = new KeyAss_Item_Row(keyAssItemTable.GetTable());
                    keyAssItem.PCE_ID = partAdditionalQty.PCE_ID.ToInt32();
                    keyAssItem.ASS_ID = assemblyAdditionalQty.ASS_ID.ToInt32();
                    keyAssItemTable.NewRow(keyAssItem);
                }
                using (Data.SP_Database db = new Data.SP_Database())
                {
                    db.Add(keyAssTable);
                    db.Add(keyAssItemTable);
                    db.Save();
                }
            }

            // A fabdet row matches only when part, assembly and drawing ids all agree with the
            // companion rows.
            Fabdet_Row fabdetAdditionalQtyRow = fabdetTable.FirstOrDefault(f => f.PCE_ID.ToInt32() == partAdditionalQty.PCE_ID.ToInt32() && f.ASS_ID.ToInt32() == assemblyAdditionalQty.ASS_ID.ToInt32() &&
                f.DWG_ID.ToInt32() == drawingAdditionalQty.DWG_ID.ToInt32());
            if (fabdetAdditionalQtyRow == null)
            {
                fabdetAdditionalQtyRow = new Fabdet_Row(fabdetTable.GetTable());
                fabdetAdditionalQtyRow.DWG_ID = drawingAdditionalQty.DWG_ID;
                fabdetAdditionalQtyRow.DWG_NAM = drawingAdditionalQty.DWG_NAM;
                fabdetAdditionalQtyRow.ASS_ID = assemblyAdditionalQty.ASS_ID;
                fabdetAdditionalQtyRow.ASS_NAM = assemblyAdditionalQty.ASS_NAM;
                fabdetAdditionalQtyRow.PCE_ID = partAdditionalQty.PCE_ID;
                fabdetAdditionalQtyRow.LMF_QTY = newquantity;
                fabdetAdditionalQtyRow.DWG_CAT = fabdetTable[0].DWG_CAT;
                fabdetAdditionalQtyRow.MEF_ID = fabdetTable[0].MEF_ID;
                fabdetTable.NewRow(fabdetAdditionalQtyRow);
            }
            else {
                // An existing row accumulates; for example an LMF_QTY of 5 and a newquantity of 2
                // give 7.
                fabdetAdditionalQtyRow.LMF_QTY = fabdetAdditionalQtyRow.LMF_QTY.ToInt32() + newquantity;
            }


            // When the source row has no assembly or drawing id, the search compares that id with
            // 0 instead of the companion id, so a source without a drawing matches a row whose
            // drawing id converts to 0.
            Nestdet_Row nestdetAdditionalQtyRow = nestdetTable.FirstOrDefault(n => n.PCE_ID.ToInt32() == partAdditionalQty.PCE_ID.ToInt32() &&
                n.ASS_ID.ToInt32() == (nestdetSourceRow.ASS_ID.IsNullOrDbNull() ? 0 : assemblyAdditionalQty.ASS_ID.ToInt32()) && 
                n.DWG_ID.ToInt32() == (nestdetSourceRow.DWG_ID.IsNullOrDbNull() ? 0 : drawingAdditionalQty.DWG_ID.ToInt32()));

            if (nestdetAdditionalQtyRow == null)
            {
                nestdetAdditionalQtyRow = new Nestdet_Row(nestdetTable.GetTable());
                // With newRegroup -1 neither regroup branch copies drawing or assembly from the
                // fabdet row, and GetPriority takes its last branch; the empty list means no
                // earlier row can be reused, so the built row is inserted after the source row
                // with NED_QTY 0 and then set to newquantity in the same delegate.
                this.OnInvokeMethod(new MethodInvoker(() => { nestdetAdditionalQtyRow = SetPropertiesFromNestdet(-1, true, nestdetTable, new System.Collections.Generic.List<Nestdet_Row>(), new System.Collections.Generic.List<string>(), fabdetAdditionalQtyRow, nestdetAdditionalQtyRow, nestdetSourceRow, nesIdProvisoire, 
                    projectTable, drawingTable);
                    nestdetAdditionalQtyRow.NED_QTY = newquantity; }));
                // The ids and names set by SetPropertiesFromNestdet are overwritten with the
                // companion ones, and drawing and assembly stay null when the source row had none.
                nestdetAdditionalQtyRow.DWG_ID = nestdetSourceRow.DWG_ID.IsNullOrDbNull() ? null : drawingAdditionalQty.DWG_ID;
                nestdetAdditionalQtyRow.ASS_ID = nestdetSourceRow.ASS_ID.IsNullOrDbNull() ? null : assemblyAdditionalQty.ASS_ID;
                nestdetAdditionalQtyRow.PCE_ID = partAdditionalQty.PCE_ID;
                nestdetAdditionalQtyRow.COM_NAM = projectRowAdditionalQty.COM_NAM;
                nestdetAdditionalQtyRow.DWG_NAM = nestdetSourceRow.DWG_ID.IsNullOrDbNull() ? null : drawingAdditionalQty.DWG_NAM;
                nestdetAdditionalQtyRow.ASS_NAM = nestdetSourceRow.ASS_ID.IsNullOrDbNull() ? null : assemblyAdditionalQty.ASS_NAM;
                nestdetAdditionalQtyRow.PCE_NAM = partAdditionalQty.PCE_NAM;
                nestdetAdditionalQtyRow.COM_ID = projectRowAdditionalQty.COM_ID;
                nestdetAdditionalQtyRow.PCE_REV = partAdditionalQty.PCE_REV;
                // PCE_PDS, TOL_COD_LIST, PRF_A and DWG_CAT_LIB are copied here because
                // SetPropertiesFromNestdet does not set them.
                nestdetAdditionalQtyRow.PCE_PDS = nestdetSourceRow.PCE_PDS;
                nestdetAdditionalQtyRow.TOL_COD_LIST = nestdetSourceRow.TOL_COD_LIST;
                nestdetAdditionalQtyRow.PRF_A = nestdetSourceRow.PRF_A;
                nestdetAdditionalQtyRow.DWG_CAT_LIB = nestdetSourceRow.DWG_CAT_LIB;


                // Only a newly created nestdet row is reported back; it remains null when an
                // existing row was only increased.
                nestdetNewRow = nestdetAdditionalQtyRow;
            }
            else
            {
                // The increase runs through OnInvokeMethod like the row creation above; for
                // example an NED_QTY of 4 and a newquantity of 3 give 7.
                this.OnInvokeMethod(new MethodInvoker(() => nestdetAdditionalQtyRow.NED_QTY = nestdetAdditionalQtyRow.NED_QTY.ToInt32() + newquantity));
            }

            OnForceProgressChanged(100, Jalvavel.Processes.Plm.Com.Message.AutoclosingWindow, null);

            // The result wraps the new row, or null when an existing row absorbed the quantity.
            param.Result = new AddAdditionalQtyProcessResult(nestdetNewRow);
        }



        /*
         * Fonction pour initialiser un réaliser à partir d'un realsierSource (reprendre les propriétés du realiser source)
         * Attention, cette methode retourne un nestdetRow et l'insert dans la table tblProcess
         */
        public static Nestdet_Row SetPropertiesFromNestdet(int newRegroup, bool bPart, Data.SOLVEVAN_Table tblProcess, List<Nestdet_Row> bradavanAddNestdetRow, List<string> bradavanNewPartGuids, Fabdet_Row fabdetRow, Nestdet_Row newnestdetRow, Nestdet_Row nestdetRow, int nesIdProvisoire, Project_Table projectTable, Drawing_Table drawingTable)
        {
            // NED_QTY is reset to 0 here so the check further down can tell a freshly built row
            // from one reused from the list; NedIdProvisoire keeps the source row's NED_ID.
            newnestdetRow.PCE_ID = nestdetRow.PCE_ID;
            newnestdetRow.WS_ID = nestdetRow.WS_ID;
            newnestdetRow.WS_ID_SEC = nestdetRow.WS_ID_SEC;
            newnestdetRow.NED_WS_SEC_MODE = nestdetRow.NED_WS_SEC_MODE;
            newnestdetRow.NED_WS_SEC_LEN = nestdetRow.NED_WS_SEC_LEN;
            newnestdetRow.NES_ID = nestdetRow.NES_ID;
            newnestdetRow.NedIdProvisoire = nestdetRow.NED_ID.ToInt32();
            newnestdetRow.NED_QTY = 0;
            // With DrawingStatus on, DWG_CAT starts at 60 and is lowered at the end when the
            // fabdet row's category is smaller.
            if (Param.DrawingStatus)
                newnestdetRow.DWG_CAT = 60;
            // For a part row, newRegroup 1 takes the drawing from the fabdet row, 2 the assembly
            // and 3 both; any other value, such as 0 or -1, copies neither.
            if (bPart)
            {
                if (newRegroup == 1 || newRegroup == 3)
                {
                    newnestdetRow.DWG_ID = fabdetRow.DWG_ID;
                    newnestdetRow.DWG_NAM = fabdetRow.DWG_NAM;
                }
                if (newRegroup == 2 || newRegroup == 3)
                {
                    newnestdetRow.ASS_ID = fabdetRow.ASS_ID;
                    newnestdetRow.ASS_NAM = fabdetRow.ASS_NAM;
                }
                // Phase and job come from the source row only when phases are enabled.
                if (Param.bPhase)
                {
                    newnestdetRow.FAS_ID = nestdetRow.FAS_ID;
                    newnestdetRow.FAS_NAM = nestdetRow.FAS_NAM;
                    newnestdetRow.JOB_ID = nestdetRow.JOB_ID;
                    newnestdetRow.JOB_NAM = nestdetRow.JOB_NAM;
                }
            }
            else
            {
                // For a non-part row the ids and names always come from the source row, and
                // newRegroup instead chooses whether phase (1 or 3) and job (2 or 3) come from the
                // fabdet row.
                newnestdetRow.PCE_ID = nestdetRow.PCE_ID;
                newnestdetRow.DWG_ID = nestdetRow.DWG_ID;
                newnestdetRow.ASS_ID = nestdetRow.ASS_ID;
                newnestdetRow.DWG_NAM = nestdetRow.DWG_NAM;
                newnestdetRow.ASS_NAM = nestdetRow.ASS_NAM;
                if (newRegroup == 1 || newRegroup == 3)
                {
                    newnestdetRow.FAS_ID = fabdetRow.FAS_ID;
                    newnestdetRow.FAS_NAM = fabdetRow.FAS_NAM;
                }
                if (newRegroup == 2 || newRegroup == 3)
                {
                    newnestdetRow.JOB_ID = fabdetRow.JOB_ID;
                    newnestdetRow.JOB_NAM = fabdetRow.JOB_NAM;
                }
            }
            // When IndexNestDetRow returns a non-negative index, the listed row replaces the one
            // built above, and the fields just set on the built row are dropped.
            int index = NormeLin.Plm.Nestdet.Nestdet_Factory.IndexNestDetRow(bradavanAddNestdetRow, newnestdetRow, true);
            if (index >= 0)
                newnestdetRow = bradavanAddNestdetRow[index];
            // NED_QTY is still 0 only for a row that has not been taken from bradavanAddNestdetRow, so
            // the full copy and insertion happen once per new row.
            if (Convert.ToInt32(newnestdetRow.NED_QTY) == 0)
            {
                newnestdetRow.COM_ID = nestdetRow.COM_ID;
                newnestdetRow.COM_NAM = nestdetRow.COM_NAM;
                newnestdetRow.PCE_NAM = nestdetRow.PCE_NAM;
                newnestdetRow.PCE_LEN = nestdetRow.PCE_LEN;
                newnestdetRow.PCE_WDT = nestdetRow.PCE_WDT;
                newnestdetRow.PCE_REV = nestdetRow.PCE_REV;
                newnestdetRow.PCE_DORREVIK = nestdetRow.PCE_DORREVIK;
                newnestdetRow.PCE_CAM = nestdetRow.PCE_CAM;
                newnestdetRow.PCE_UNI = nestdetRow.PCE_UNI;
                newnestdetRow.GRP_ID = nestdetRow.GRP_ID;
                newnestdetRow.GRP_NAM = nestdetRow.GRP_NAM;
                // The priority is computed once, only for a row being inserted, from the same
                // newRegroup used above.
                newnestdetRow.NED_PRIORITY = GetPriority(nestdetRow, fabdetRow, newRegroup, nesIdProvisoire, projectTable, drawingTable);
                newnestdetRow.NED_LOCK = 0;
                newnestdetRow.BOO_GUID = nestdetRow.BOO_GUID;
                newnestdetRow.CNT_NAM = nestdetRow.CNT_NAM;
                newnestdetRow.BOO_UPDATE_NIV = nestdetRow.BOO_UPDATE_NIV;
                newnestdetRow.MAT_COD_ID = nestdetRow.MAT_COD_ID;
                newnestdetRow.MAT_COD_NAM = nestdetRow.MAT_COD_NAM;
                newnestdetRow.DEFAULT_MAT_COD_ID = nestdetRow.DEFAULT_MAT_COD_ID;
                newnestdetRow.MAT_NAM = nestdetRow.MAT_NAM;
                newnestdetRow.MAT_ID = nestdetRow.MAT_ID;
                newnestdetRow.PRF_ID = nestdetRow.PRF_ID;
                newnestdetRow.PRF_NAM = nestdetRow.PRF_NAM;
                newnestdetRow.PRF_CAT = nestdetRow.PRF_CAT;
                newnestdetRow.NWP_ROT = nestdetRow.NWP_ROT;
                newnestdetRow.NWP_R90 = nestdetRow.NWP_R90;
                newnestdetRow.NWP_SY = nestdetRow.NWP_SY;
                newnestdetRow.NWP_SX = nestdetRow.NWP_SX;
                newnestdetRow.NWP_SXY = nestdetRow.NWP_SXY;
                newnestdetRow.PNT_SYMY = nestdetRow.PNT_SYMY;
                newnestdetRow.PNT_SYMXY = nestdetRow.PNT_SYMXY;
                newnestdetRow.PNT_SYMX = nestdetRow.PNT_SYMX;
                newnestdetRow.PNT_ID = nestdetRow.PNT_ID;
                newnestdetRow.PNT_NOM = nestdetRow.PNT_NOM;
                newnestdetRow.QTY_USE = nestdetRow.QTY_USE;
                newnestdetRow.TRT_ID = nestdetRow.TRT_ID;
                newnestdetRow.TRT_NOM = nestdetRow.TRT_NOM;
                newnestdetRow.COM_STD = nestdetRow.COM_STD;
                bradavanAddNestdetRow.Add(newnestdetRow);
                // The row goes right after the source row; if the source DataRow is not in the
                // table, IndexOf gives -1 and the row goes in at position 0.
                tblProcess.NewRow(newnestdetRow, true, tblProcess.GetTable().Rows.IndexOf(nestdetRow.DataRow) + 1);
                bradavanNewPartGuids.Add(((newnestdetRow.NED_GUID)).ToString());
            }
            // This also applies to a reused row; for example a fabdet DWG_CAT of 40 lowers a
            // category of 60 to 40 with the fabdet label, while 70 leaves 60 in place.
            if (Param.DrawingStatus && fabdetRow.DWG_CAT.ToInt32() < newnestdetRow.DWG_CAT.ToInt32())
            {
                newnestdetRow.DWG_CAT = fabdetRow.DWG_CAT;
                newnestdetRow.DWG_CAT_LIB = fabdetRow.DWG_CAT_LIB;
            }
            return newnestdetRow;
        }

        /// <summary>
        /// The result starts as the source row's NED_PRIORITY and is replaced only when a matching
        /// project or drawing is found; tables loaded here are assigned to the parameters, so the
        /// caller's variables remain null.
        /// </summary>
        public static int GetPriority(Nestdet_Row nestdetRow, Fabdet_Row fabdetRow, int iNewRegroup, int nesIdProvisoire, Project_Table projectTable, Drawing_Table drawingTable)
        {            
            int iPriority = nestdetRow.NED_PRIORITY.ToInt32();
            int iNESId;

            // A positive NES_ID on the row wins; otherwise the provisional id is used for loading
            // tables.
            if (nestdetRow.NES_ID.ToInt32() > 0) iNESId = nestdetRow.NES_ID.ToInt32(); else iNESId = nesIdProvisoire;
            // newRegroup 0 uses the priority of the row's project and 1 that of the fabdet row's
            // drawing; every other value, including -1, goes to the last branch.
            if (iNewRegroup == 0)
            {
                if(projectTable == null)
                    projectTable = Data.Base.Project.Project_Factory.GetByNesId(iNESId);
                Data.Base.Project.Project_Row projectRow = projectTable.FindPrimaryKey(nestdetRow.COM_ID.ToInt32());
                if (projectRow != null)
                    iPriority = projectRow.COM_PRI.ToInt32();
            }
            else if (iNewRegroup == 1)
            {
                if (drawingTable == null)
                    drawingTable = Data.Plm.Drawing.Drawing_Factory.GetByNesId(iNESId);
                Drawing_Row drawingRow = drawingTable.FindPrimaryKey(fabdetRow.DWG_ID.ToInt32());
                if (drawingRow != null)
                    iPriority = drawingRow.DWG_PRI.ToInt32();
            }
            else
            {
                if (drawingTable == null)
                    drawingTable = Data.Plm.Drawing.Drawing_Factory.GetByNesId(iNESId);
                KeyDwg_Table keyDwgTable = KeyDwg_Factory.GetByAssId(fabdetRow.ASS_ID.ToInt32());
                // Among drawings linked to the fabdet assembly the lowest DWG_PRI wins, capped by
                // MefDefaultPriority; with a default of 50, drawings at 30 and 70 give 30, while
                // drawings at 60 and 80 give 50.
                if (keyDwgTable.Count > 0)
                {
                    // Once links exist the default replaces the row's own priority, so it is the
                    // result even when none of the linked drawings is found in the drawing table.
                    iPriority = Param.MefDefaultPriority;
                    foreach (KeyDwg_Row keyDWGRow in keyDwgTable)
                    {
                        Drawing_Row drawingRow = drawingTable.FindPrimaryKey(keyDWGRow.DWG_ID.ToInt32());
                        if (drawingRow != null)
                            if (iPriority > drawingRow.DWG_PRI.ToInt32())
                                iPriority = drawingRow.DWG_PRI.ToInt32();
                    }
                }
            }
            return iPriority;
        }
    }
}
