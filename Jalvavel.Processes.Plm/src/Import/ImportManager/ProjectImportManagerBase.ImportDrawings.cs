/*
 * Stages imported drawings, parts, part tools, phases and jobs into import tables tagged with the
 * current import id noImport, and writes typed metadata values. ImportDrawings loads the stored
 * drawings for this import and walks each imported project and its drawings. For each drawing it
 * looks up a stored drawing by project id and drawing name, then stages either an addition or an
 * update row and builds the matching comparison nodes. All staged drawing rows are saved in one
 * bulk call at the end. SetMetadata writes one string, numeric, XML or date value and logs empty
 * or unparsable ones, while the Fill helpers copy an imported row into a staged row and set its
 * project and phase keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Import.Bridador_Drawing;
using NormeLin.Plm.Import.Bridador_Part;
using NormeLin.Plm.Import.Bridador_PartTool;
using NormeLin.Plm.Import.Bridador_Phase;
using NormeLin.Plm.Import.Bridador_Job;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.Import.Objects;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Cad.Cam;
using NormeLin.Plm;
using NormeLin.Plm.Ship.Interaction;
using Jalvavel.Processes.Base;
using NormeLin.Base.EventClass;
using System.Xml.Linq;
using NormeLin.Base;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// Gère les dessin du projet
        /// </summary>
        private void ImportDrawings()
        {
            Drawing_Row ipp_row = null;
            Bridador_Drawing_Row ipe_Row;

            ICompareNode com_node;
            ICompareNode dwg_node = null;

            int com_id = 0;
            bool exist_com = false;

            // A null table stops the whole drawing import with an exception before anything is
            // staged.
            drawingTable = Drawing_Factory.GetForImport(noImport);
            if (drawingTable == null) throw new Exception("Impossible de charger la Table Drawing");
            drawingTable.SetPrimaryKey("COM_ID", "DWG_NAM");

            // One buffer is reused for every lookup: index 0 is set once per project and index 1
            // once per drawing.
            object[] RechPrim = new object[2];

            // The staging table starts empty and receives one row for each imported drawing that
            // is added or changed.
            bridadorDrawingTable = Bridador_Drawing_Factory.GetTblEmpty();

            bridadorDrawingTable.SetPrimaryKey("BRIDADOR_DRA_ID", "DWG_NAM");
            BeginStep("Suppresion des tables d'import");

            foreach (Project_Import ipo_Row in importFillingManager.BradavanProject)
            {
                // BOO_ADD = 1 marks a new project, whose drawings cannot exist yet; any other
                // value means the project is already stored.
                exist_com = ipo_Row.BOO_ADD == 1 ? false : true;
                com_id = ipo_Row.COM_ID;

                RechPrim[0] = com_id;

                foreach (Drawing_Import dwg_Row in ipo_Row.BradavanDrawing)
                {
                    // The stored drawing is searched only for an existing project with a positive
                    // id. For example, a new project with BOO_ADD = 1 or COM_ID = 0 leaves ipp_row
                    // null, so every one of its drawings is staged as an addition.
                    if (exist_com && com_id > 0)
                    {
                        RechPrim[1] = dwg_Row.DWG_NAM;
                        ipp_row = drawingTable.FindPrimaryKey(RechPrim);

                    }
                    else
                        ipp_row = null;


                    // No stored drawing found: the drawing is staged as an addition with BOO_ADD =
                    // 1 and counted in counter1.
                    if (ipp_row == null)
                    {
                        ipe_Row = new NormeLin.Plm.Import.Bridador_Drawing.Bridador_Drawing_Row(bridadorDrawingTable.GetTable());
                        Fill(dwg_Row, bridadorDrawingTable, ipe_Row, com_id);
                        ipe_Row.BOO_ADD = 1;

                        // The project node is looked up by project name alone; when none is found,
                        // no comparison node is built, but the addition row is still staged.
                        com_node = GetCompareNodePLM(ipo_Row.COM_NAM, "", string.Empty, string.Empty, false);

                        if (com_node != null)
                        {
                            // The last argument is true only when the drawing name is empty.
                            dwg_node = GetNewCompareNode(dwg_Row.DWG_NAM, -1, Level.Drawing, dwg_Row.DWG_NAM == string.Empty);

                            // For additions the quantity cell appears only when
                            // Param.bQuantitePlan is set, whereas the update branch always adds
                            // it.
                            if (Param.bQuantitePlan) dwg_node.CreateStringCell("Qté", dwg_Row.DWG_QTY.ToString());

                            dwg_node.StateNode = StateNode.Add;

                            AddCompareNodeToNode(com_node, Level.Drawing, dwg_node);

                        }

                        counter1++;
                    }
                    else
                    {
                        // The imported values are written into the stored row first, so setModified and
                        // the quantity check below see the row as modified against its original
                        // values.
                        dwg_Row.SetInRow(ipp_row);
                        // Foreign key values are filled on the stored row right after the imported
                        // values are written, so setModified also sees changed keys.
                        __fillDrawingForeignKeyValues(dwg_Row, ipp_row);

                        // The node is built before setModified runs, so an unchanged drawing still gets a
                        // node, and that node is attached to its project node below.
                        dwg_node = GetNewCompareNode(dwg_Row.DWG_NAM, -1, Level.Drawing, dwg_Row.DWG_NAM == string.Empty);

                        if (dwg_node != null)
                        {
                            dwg_node.CreateStringCell("Qté", ipp_row.DWG_QTY.ToString());
                        }

                        // The drawing is staged as an update only when setModified returns true for the
                        // modified row; otherwise only the comparison node is kept.
                        if (setModified(ipp_row))
                        {
                            // Quantity reductions are passed on only when the shipping management
                            // module is present.
                            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
                            {
                                // Only a lowered quantity is queued. For example, a stored "Qté"
                                // of 5 imported as 3 queues an UpdateData for this DWG_ID with the
                                // value 3, while a rise from 5 to 8 queues nothing.
                                if (drawingTable.IsFieldUpdate(ipp_row.DataRow, "Qté") && ipp_row.DWG_QTY.ToInt32(0) < ipp_row.DataRow["Qté", DataRowVersion.Original].ToInt32(0))
                                {
                                    UpdateData data = new UpdateData();
                                    data.Level = Level.DwgPart;
                                    data.ID = ipp_row.DWG_ID.ToInt32(0);
                                    data.BradavanProperty = new List<PropertyData>();

                                    data.BradavanProperty.Add(new PropertyData("Qté", ipp_row.DWG_QTY.ToInt32(0)));

                                    // The manager is created on the first queued reduction and
                                    // then collects the reductions of all later drawings in this
                                    // import.
                                    if (shipInteractionManager2 == null) shipInteractionManager2 = new ShipInteractionManager(Level.DwgPart);

                                    shipInteractionManager2.UpdatedQtyData.Add(data);
                                }
                            }

                            // The staged update keeps the stored id and revision, takes the
                            // imported fields from Fill, and then takes back the stored RES,
                            // comment, CON and DES values, so Fill cannot overwrite them.
                            ipe_Row = new NormeLin.Plm.Import.Bridador_Drawing.Bridador_Drawing_Row(bridadorDrawingTable.GetTable());

                            ipe_Row.DWG_ID = ipp_row.DWG_ID;
                            ipe_Row.DWG_REV = ipp_row.DWG_REV;

                            Fill(dwg_Row, bridadorDrawingTable, ipe_Row, com_id);

                            ipe_Row.DWG_RES = ipp_row.DWG_RES;
                            ipe_Row.DWG_CMT1 = ipp_row.DWG_CMT1;
                            ipe_Row.DWG_CMT2 = ipp_row.DWG_CMT2;
                            ipe_Row.DWG_CMT3 = ipp_row.DWG_CMT3;

                            // BOO_ADD = 0 marks this staged row as an update of the stored
                            // drawing, against 1 for an addition.
                            ipe_Row.BOO_ADD = 0;
                            ipe_Row.DWG_CON = ipp_row.DWG_CON;
                            ipe_Row.DWG_DES = ipp_row.DWG_DES;

                            // The node takes the stored id and the Update state only when
                            // comparison is enabled; otherwise it keeps its -1 id.
                            if (CompareEnable)
                            {
                                dwg_node.ID = Convert.ToInt32(ipp_row.DWG_ID);
                                dwg_node.StateNode = StateNode.Update;

                            }
                        }

                        // In the update branch the project node is looked up with the drawing name
                        // as well.
                        com_node = GetCompareNodePLM(dwg_Row.COM_NAM, dwg_Row.DWG_NAM, string.Empty, string.Empty, false);

                    if (com_node != null)
                    {
                        // An updated drawing also marks its project node as updated, so a change
                        // shows at project level.
                        if (dwg_node.StateNode == StateNode.Update) com_node.StateNode = StateNode.Update;

                        com_node.ElementAttached = dwg_node;
                    }

                    }

                    // The validation event fires once per imported drawing, whether it was added,
                    // updated or left unchanged.
                    IgnoreData_Import_ValidRowEvent("Création table Import Drawing");

                }
            }

            // Staged rows are written in one bulk save after all projects are processed, so an
            // exception during the loop saves no drawing rows.
            NormeLin.ConnexionManager.PlmMain.SaveBulk(bridadorDrawingTable, bridadorDrawingTable.TableName, false);
            // The filling event is raised only after the bulk save has returned.
            Import_FillingEvent();
        }

        /// <summary>
        /// Gère les Métadatas du projerts
        /// </summary>
        /// <param name="meta_tbl">Table des métadatas</param>
        private void SetMetadata(MetaData_Table meta_tbl, Metadata_Import meta, string code, string tabName, int id)
        {
            // Each type writes with NewMeta when meta.Add is set and with MergeMeta otherwise,
            // using the same code, table name and id. Empty values are logged and not written, but
            // Processed is still set to true. A type not matched by any case writes nothing and
            // leaves Processed unchanged.
            switch (meta.MetaType)
            {
                case MetadataType.String:
                    // A value that is only whitespace counts as empty, so it is logged rather than
                    // stored.
                    if (!string.IsNullOrWhiteSpace(meta.MetaCharValue))
                    {
                        if (meta.Add)
                            meta_tbl.NewMeta(meta.MetaCodeName, meta.MetaCharValue, code, tabName, id);
                        else meta_tbl.MergeMeta(meta.MetaCodeName, meta.MetaCharValue, code, tabName, id);
                    }
                    else
                    {
                        var log = $"La metadata de type string est nulle. Code: {meta.MetaCodeName}, code: {code}, tabName: {tabName}, id:{id}";
                        Log.WriteLog(LogEventType.ERROR, log);
                        OnLogMessageAdded($"{log}{Environment.NewLine}");
                    }
                    meta.Processed = true;
                    return;

                case MetadataType.Numeric:
                    // A numeric value of zero is written; only a missing value is logged.
                    if (meta.MetaNumericValue.HasValue)
                    {
                        if (meta.Add)
                            meta_tbl.NewMeta(meta.MetaCodeName, meta.MetaNumericValue.Value, code, tabName, id);
                        else meta_tbl.MergeMeta(meta.MetaCodeName, meta.MetaNumericValue.Value, code, tabName, id);
                    }
                    else
                    {
                        var log = $"La metadata de type numeric est nulle. Code: {meta.MetaCodeName}, code: {code}, tabName: {tabName}, id:{id}";
                        Log.WriteLog(LogEventType.ERROR, log);
                        OnLogMessageAdded($"{log}{Environment.NewLine}");
                    }
                    meta.Processed = true;
                    return;

                case MetadataType.Xml:
                    XElement xelem;
                    if (!string.IsNullOrWhiteSpace(meta.MetaXmlValue))
                    {
                        // The try covers both parsing and writing, so malformed XML and a failing
                        // NewMeta or MergeMeta are handled the same way.
                        try
                        {
                            xelem = XElement.Parse(meta.MetaXmlValue);
                            if (meta.Add)
                                meta_tbl.NewMeta(meta.MetaCodeName, xelem, code, tabName, id);
                            else meta_tbl.MergeMeta(meta.MetaCodeName, xelem, code, tabName, id);
                        }
                        catch
                        {
                            // The log includes the raw XML text after the identifiers to show what
                            // failed to parse; the import then goes on with the next value.
                            var error = $"Erreur lors de la tentative d’écriture de la Metadata de type xml. Code: {meta.MetaCodeName}, code: {code}, tabName: {tabName}, id:{id}" + Environment.NewLine + $"{meta.MetaXmlValue}";
                            Log.WriteLog(LogEventType.ERROR, error);
                            OnLogMessageAdded($"{error}{Environment.NewLine}");
                        }
                    }
                    else
                    {
                        var log = $"La metadata de type xml est nulle. Code: {meta.MetaCodeName}, code: {code}, tabName: {tabName}, id:{id}";
                        Log.WriteLog(LogEventType.ERROR, log);
                        OnLogMessageAdded($"{log}{Environment.NewLine}");
                    }
                    meta.Processed = true;
                    return;

                case MetadataType.DateTime:
                    // Only a missing date is rejected; any date present is written unchanged.
                    if (meta.MetaDatetimeValue != null)
                    {
                        if (meta.Add)
                            meta_tbl.NewMeta(meta.MetaCodeName, meta.MetaDatetimeValue.Value, code, tabName, id);
                        else meta_tbl.MergeMeta(meta.MetaCodeName, meta.MetaDatetimeValue.Value, code, tabName, id);
                    }
                    else
                    {
                        var log = $"La metadata de type Date est nulle. Code: {meta.MetaCodeName}, code: {code}, tabName: {tabName}, id:{id}";
                        Log.WriteLog(LogEventType.ERROR, log);
                        OnLogMessageAdded($"{log}{Environment.NewLine}");
                    }
                    meta.Processed = true;
                    return;

            }
        }

        private void FillBridadorPart(Part_Import Row, NormeLin.Plm.Import.Bridador_Part.Bridador_Part_Table tbl, NormeLin.Plm.Import.Bridador_Part.Bridador_Part_Row
             Row_Imp, int int_COM_ID, bool checkManual, string com_nam = null, string part_nam = null)
        {
            // Every staged row carries the current import id noImport, so the rows of one import stay
            // grouped.
            Row_Imp.BRIDADOR_ID = noImport;

            // Callers may override the part and project names; passing null keeps the names
            // carried by the imported row.
            Row_Imp.PCE_NAM = (part_nam == null) ? Row.PCE_NAM : part_nam;
            Row_Imp.COM_NAM = (com_nam == null) ? Row.COM_NAM : com_nam;

            Row_Imp.PCE_CHK_IMPORT = Row.PCE_CHK_IMPORT;
            // The imported values are copied after the id and names are set, and checkManual is
            // passed through to SetInRow.
            Row.SetInRow(Row_Imp, checkManual);

            // Weights, the CAM shape test and the perimeter are computed only for parts with
            // BOO_BOLT = 0; bolt rows are staged with the copied values alone.
            if (Row.BOO_BOLT == 0)
            {
                ApplyPartValues(Row, Row_Imp);
                CamHelper.TestBlocShape(Row_Imp.GetManager(false).Cam);
                // Profile and material rows are looked up by the part's profile and material keys
                // in the loaded tables before the net and gross weights are computed.
                Row_Imp.UpdateNetAndGrossWeight(profileTable.FindPrimaryKey(new object[] { Row.PCE_PRF }), materialTable.FindPrimaryKey(new object[] { Row.PCE_MAT }), null, true);
                Row_Imp.CalcPerimetre();
            }
            // The row is added to the table before COM_ID is set, so the project id is assigned on
            // the added row.
            tbl.NewRow(Row_Imp);

            // A positive project id is stored as is; zero or a negative id, as for a project not
            // yet stored, is written as DBNull.
            if (int_COM_ID > 0)
                Row_Imp.COM_ID = int_COM_ID;
            else
                Row_Imp.COM_ID = System.DBNull.Value;
        }

        /// <summary>
        /// Part tools carry the import id and the part and project names but no project id, unlike
        /// the other staged rows.
        /// </summary>
        private void FillBridadorPartTool(PartTool_Import Row, NormeLin.Plm.Import.Bridador_PartTool.Bridador_PartTool_Table
          tbl, NormeLin.Plm.Import.Bridador_PartTool.Bridador_PartTool_Row Row_Imp)
        {

            Row_Imp.BRIDADOR_ID = noImport;

            Row_Imp.PCE_NAM = Row.PCE_NAM;
            Row_Imp.COM_NAM = Row.COM_NAM;

            Row.SetInRow(Row_Imp);

            tbl.NewRow(Row_Imp);
        }

        private void FillBridadorPhase(Phase_Import Row, NormeLin.Plm.Import.Bridador_Phase.Bridador_Phase_Table
           tbl, NormeLin.Plm.Import.Bridador_Phase.Bridador_Phase_Row Row_Imp, int int_COM_ID)
        {
            // Phases are matched by project name and phase name; the project id is set after the
            // row is added, using the same positive-or-DBNull rule as for parts.
            Row_Imp.BRIDADOR_ID = noImport;
            Row_Imp.COM_NAM = Row.COM_NAM;

            Row_Imp.FAS_NAM = Row.FAS_NAM;

            Row.SetInRow(Row_Imp);

            tbl.NewRow(Row_Imp);

            if (int_COM_ID > 0)
                Row_Imp.COM_ID = int_COM_ID;
            else
                Row_Imp.COM_ID = System.DBNull.Value;
        }

        private void FillBridadorJob(Job_Import Row, NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Table
         tbl, NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Row Row_Imp, int int_COM_ID, int int_FAS_ID)
        {

            Row_Imp.BRIDADOR_ID = noImport;

            Row_Imp.JOB_NAM = Row.JOB_NAM;

            // The phase name is copied only when it is non-empty, so an empty name leaves the
            // staged row's phase name as SetInRow and the table set it.
            if (Row.FAS_NAM.Length > 0) Row_Imp.FAS_NAM = Row.FAS_NAM;
            Row_Imp.COM_NAM = Row.COM_NAM;

            Row.SetInRow(Row_Imp);

            // The phase id is set before the row is added, while the project id is set after, each
            // becoming DBNull when not positive. For example, FAS_ID = 0 and COM_ID = 12 give a
            // null phase and project 12.
            if (int_FAS_ID > 0)
                Row_Imp.FAS_ID = int_FAS_ID;
            else Row_Imp.FAS_ID = System.DBNull.Value;

            tbl.NewRow(Row_Imp);

            if (int_COM_ID > 0)
                Row_Imp.COM_ID = int_COM_ID;
            else Row_Imp.COM_ID = System.DBNull.Value;
        }
    }
}
