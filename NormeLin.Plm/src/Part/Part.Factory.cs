/*
 * Builds SQL text for the part statistics lists used by automatic marking, runs it through
 * ConnexionManager.Default and turns the filled table into an AutoMarkPartStatList. There are
 * three public entry points, which pick the source rows by a level and element id, by an import
 * number or by a MEF row. Each wraps its row query in the same two outer selects: one joins
 * plan_stat for STAT_ID and plan_stat, and one adds an empty ERROR_TEXT column.
 * GetPartStatForAutoMarkingQueryText appends the shared tail, which is the MASTER_PART and
 * FINISHED_PART table expressions followed by a left join onto per-part non-conformity statistics.
 * The two table-expression builders must be used in that order, because the second starts with a
 * comma that only fits after the first's WITH clause.
 */
using ValvoNia.Base.Enums;
using System;
using System.Data;
using System.Data.Common;
namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Selectionner les part stat pour l'operation de marquage automatique
        /// </summary>
        /// <param name="level">Level de filtrage</param>
        /// <param name="elementId">Elementid sur lequel effectuer le filtrage</param>
        /// <param name="withSubAssemblyPart">True pour ne prendre en compte que les sous - elements</param>
        /// <returns></returns>
        public static AutoMarkPartStatList GetPartStatForAutoMarking(Level level, int elementId, bool withSubAssemblyPart = false)
        {
            // The id is checked before any SQL is built, so zero or a negative id fails at once
            // and no command is created.
            if (elementId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(elementId));
            }

            // The text is built in three layers, innermost last. The outermost select adds
            // ERROR_TEXT, the next joins plan_stat, and the level branch below supplies the row
            // query that those layers close with the two ") temp" lines further down.
            var cmdText = string.Empty;
            cmdText += "select temp.*, '' as ERROR_TEXT from ("+ Environment.NewLine; //Pour avoir une colonne de texte vide
            // This middle layer exposes plan.stat_id as stat_id. That column later becomes the
            // table's primary key, and plan.stat becomes plan_stat, the second sort key.
            cmdText += "select temp.*, plan.stat_id as stat_id, plan.stat as plan_stat from (" + Environment.NewLine;
            if (level == Level.Plan)
            {
                // For a plan, the rows come from a database function; the id is inserted as digits
                // from an int, and @LEVEL is bound as a parameter below.
                cmdText += "select \"prirobex\".\"SP_FNC_PROD_GET_PART_FILTERED_BY_PLAN_MARKING\"(@LEVEL, " + elementId.ToString() + ") from dummy" + Environment.NewLine;
            }
            else if (level == Level.Planitem)
            {
                // For Planitem, elementId is matched against command_master.cdm_id rather than
                // against a plan item. This branch also selects CYMEREL_ID, which the Part,
                // CymerelSystem and Item branches do not select.
                cmdText += "select" + Environment.NewLine;
                cmdText += "pf.PLF_PCE_ID as pce_id," + Environment.NewLine;
                cmdText += "pf.plf_id as PLF_ID," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_id as CYMEREL_ID," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GETCSBPATH\"(pf.plf_cymerel_id) as cymerel_path," + Environment.NewLine;
                // Unlike the other non-plan branches, this one ignores withSubAssemblyPart and
                // always passes pcf.pcf_plf_id as the second argument.
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_EXTERNAL_TOTAL_QTY_BY_COMMAND_PLAN_ITEM\"(pf.plf_cymerel_id, pcf.pcf_plf_id) as nb_external," + Environment.NewLine;
                cmdText += "r.rop_phase as numphase," + Environment.NewLine;
                cmdText += "pf.plf_pce_reference as refmou," + Environment.NewLine;
                cmdText += "pf.plf_pce_designation as designmou," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_reference as maitre," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_designation as designation," + Environment.NewLine;
                cmdText += "pf.plf_qty as qty," + Environment.NewLine;
                cmdText += "pf.plf_dwg_reference as plan," + Environment.NewLine;
                cmdText += "pf.plf_dwg_id as drawingid," + Environment.NewLine;
                cmdText += "g.GAL_REFERENCE as gamme," + Environment.NewLine;
                cmdText += "pf.plf_pcf_associated_mat as matassoc," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_NB_ENTERED_TOTAL_BY_PLF\"(pf.plf_id) as nb_entered" + Environment.NewLine;
                cmdText += "from command_master cm" + Environment.NewLine;
                // The distinct subquery keeps one row per PPN_PLF_ID, so several PLAN_PART rows
                // for the same plan item do not multiply the command master's rows.
                cmdText += "left join (select distinct PPN_PLF_ID from PLAN_PART) pp on cm.CDM_PLF_ID=pp.PPN_PLF_ID" + Environment.NewLine;
                cmdText += "left join plan_item pf on pf.plf_id = pp.ppn_plf_id" + Environment.NewLine;
                cmdText += "left join cymerel_system cs on pf.plf_cymerel_id = cs.cymerel_id" + Environment.NewLine; //Pour filtrer sur les assemblages
                cmdText += "left join plan_operation pcf on pcf.pcf_plf_id = pf.plf_id" + Environment.NewLine;
                cmdText += "left join rel_operation_phase r on pcf.pcf_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join rel_gamme_operation rgo on rgo.rgo_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join gamme g on rgo.rgo_gal_id = g.gal_id" + Environment.NewLine;
                // The id comes from an int, so only digits (and a sign, which the check above
                // rules out) reach the SQL text.
                cmdText += "where cm.cdm_id=" + elementId.ToString() + Environment.NewLine;
                cmdText += "order by cs.cymerel_lot asc, cm.cdm_reference asc" + Environment.NewLine;
            }
            else if(level==Level.Part)
            {
                // For Part, elementId is a plan_item id. The output matches the CymerelSystem
                // branch except that the plan column is taken from the active drawing revision.
                cmdText += "select" + Environment.NewLine;
                cmdText += "pf.plf_pce_id as pce_id," + Environment.NewLine;
                cmdText += "pf.plf_id as PLF_ID," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GETCSBPATH\"(pf.plf_cymerel_id) as cymerel_path," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_EXTERNAL_TOTAL_QTY_BY_COMMAND_PLAN_ITEM\"(pf.plf_cymerel_id," + Environment.NewLine;
                // The flag only changes the second argument of the external quantity function.
                // When it is true that argument is the row's own plf_id; when it is false it is
                // the plf_id carried by the joined plan_operation row.
                if (withSubAssemblyPart)
                {
                    cmdText += Environment.NewLine + "pf.plf_id" + Environment.NewLine;
                }
                else
                {
                    cmdText += "pcf.pcf_plf_id" + Environment.NewLine;//Ne retourne que les pieces de premier niveau
                }
                cmdText += ") as nb_external," + Environment.NewLine;
                cmdText += "r.rop_phase as numphase," + Environment.NewLine;
                cmdText += "pf.plf_pce_reference as refmou," + Environment.NewLine;
                cmdText += "pf.plf_pce_designation as designmou," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_reference as maitre," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_designation as designation," + Environment.NewLine;
                cmdText += "pf.plf_qty as qty," + Environment.NewLine;
                // Here the drawing reference comes through dossier_modification and dossier_plan
                // to the dossier_revision marked dwg_isactive = 1. If no active revision exists,
                // the left joins leave plan null, whereas the other branches read
                // pf.plf_dwg_reference directly.
                cmdText += "dr.dwg_reference as plan," + Environment.NewLine;
                cmdText += "pf.plf_dwg_id as drawingid," + Environment.NewLine;
                cmdText += "g.GAL_REFERENCE as gamme," + Environment.NewLine;
                cmdText += "pf.plf_pcf_associated_mat as matassoc," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_NB_ENTERED_TOTAL_BY_PLF\"(pf.plf_id) as nb_entered" + Environment.NewLine;
                cmdText += "from plan_item pf" + Environment.NewLine;
                cmdText += "left join cymerel_system cs on pf.plf_cymerel_id = cs.cymerel_id" + Environment.NewLine; //Pour filtrer sur les assemblages
                cmdText += "left join plan_operation pcf on pcf.pcf_plf_id = pf.plf_id" + Environment.NewLine;
                cmdText += "left join rel_operation_phase r on pcf.pcf_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join rel_gamme_operation rgo on rgo.rgo_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join gamme g on rgo.rgo_gal_id = g.gal_id" + Environment.NewLine;
                cmdText += "left join dossier_modification dm on dm.dom_id = pf.plf_dom_id" + Environment.NewLine;
                cmdText += "left join dossier_plan dpl on dpl.dpl_id = dm.dom_dpl_id" + Environment.NewLine;
                cmdText += "left join dossier_revision dr on dr.dwg_id = dpl.dpl_dwg_id and dr.dwg_isactive = 1" + Environment.NewLine;
                // The filter is on a single plan_item id, so the rows differ only by the
                // operations, phases and gammes that the joins attach.
                cmdText += "where pf.plf_id=" + elementId.ToString() + Environment.NewLine;
                cmdText += "order by cs.cymerel_lot asc, pf.plf_pce_reference asc" + Environment.NewLine;
            }
            else if(level==Level.CymerelSystem)
            {
                // For CymerelSystem, elementId is also compared with pf.plf_id, exactly as in the
                // Part branch. The only difference is that plan is read from pf.plf_dwg_reference.
                cmdText += "select" + Environment.NewLine;
                cmdText += "pf.plf_pce_id as pce_id," + Environment.NewLine;
                cmdText += "pf.PLF_ID AS PLF_ID," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GETCSBPATH\"(pf.plf_cymerel_id) as cymerel_path," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_EXTERNAL_TOTAL_QTY_BY_COMMAND_PLAN_ITEM\"(pf.plf_cymerel_id," + Environment.NewLine;
                if (withSubAssemblyPart)
                {
                    cmdText += Environment.NewLine + "pf.plf_id" + Environment.NewLine;
                }
                else
                {
                    cmdText += "pcf.pcf_plf_id" + Environment.NewLine;//Ne retourne que les pieces de premier niveau
                }
                cmdText += ") as nb_external," + Environment.NewLine;
                cmdText += "r.rop_phase as numphase," + Environment.NewLine;
                cmdText += "pf.plf_pce_reference as refmou," + Environment.NewLine;
                cmdText += "pf.plf_pce_designation as designmou," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_reference as maitre," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_designation as designation," + Environment.NewLine;
                cmdText += "pf.plf_qty as qty," + Environment.NewLine;
                cmdText += "pf.plf_dwg_reference as plan," + Environment.NewLine;
                cmdText += "pf.plf_dwg_id as drawingid," + Environment.NewLine;
                cmdText += "g.GAL_REFERENCE as gamme," + Environment.NewLine;
                cmdText += "pf.plf_pcf_associated_mat as matassoc," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_NB_ENTERED_TOTAL_BY_PLF\"(pf.plf_id) as nb_entered" + Environment.NewLine;
                cmdText += "from plan_item pf" + Environment.NewLine;
                cmdText += "left join cymerel_system cs on pf.plf_cymerel_id = cs.cymerel_id" + Environment.NewLine; //Pour filtrer sur les assemblages
                cmdText += "left join plan_operation pcf on pcf.pcf_plf_id = pf.plf_id" + Environment.NewLine;
                cmdText += "left join rel_operation_phase r on pcf.pcf_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join rel_gamme_operation rgo on rgo.rgo_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join gamme g on rgo.rgo_gal_id = g.gal_id" + Environment.NewLine;
                cmdText += "where pf.plf_id=" + elementId.ToString() + Environment.NewLine;
                cmdText += "order by cs.cymerel_lot asc, pf.plf_pce_reference asc" + Environment.NewLine;
            }
            else if(level==Level.Item)
            {
                // For Item, elementId is a command_item id, and the plan item is reached through
                // cmi_plf_id.
                cmdText += "select" + Environment.NewLine;
                cmdText += "pf.plf_pce_id as pce_id," + Environment.NewLine;
                cmdText += "pf.PLF_ID AS PLF_ID," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GETCSBPATH\"(pf.plf_cymerel_id) as cymerel_path," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_EXTERNAL_TOTAL_QTY_BY_COMMAND_PLAN_ITEM\"(pf.plf_cymerel_id," + Environment.NewLine;
                if (withSubAssemblyPart)
                {
                    cmdText += Environment.NewLine + "pf.plf_id" + Environment.NewLine;
                }
                else
                {
                    cmdText += "pcf.pcf_plf_id" + Environment.NewLine;//Ne retourne que les pieces de premier niveau
                }
                cmdText += ") as nb_external," + Environment.NewLine;
                cmdText += "r.rop_phase as numphase," + Environment.NewLine;
                cmdText += "pf.plf_pce_reference as refmou," + Environment.NewLine;
                cmdText += "pf.plf_pce_designation as designmou," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_reference as maitre," + Environment.NewLine;
                cmdText += "pf.plf_cymerel_designation as designation," + Environment.NewLine;
                cmdText += "pf.plf_qty as qty," + Environment.NewLine;
                cmdText += "pf.plf_dwg_reference as plan," + Environment.NewLine;
                cmdText += "pf.plf_dwg_id as drawingid," + Environment.NewLine;
                cmdText += "g.GAL_REFERENCE as gamme," + Environment.NewLine;
                cmdText += "pf.plf_pcf_associated_mat as matassoc," + Environment.NewLine;
                cmdText += "\"prirobex\".\"SP_FNC_PROD_GET_NB_ENTERED_TOTAL_BY_PLF\"(pf.plf_id) as nb_entered" + Environment.NewLine;
                // Because the query starts from command_item and left joins plan_item, a command
                // item with no plan item still yields a row, with null part columns.
                cmdText += "from command_item ci" + Environment.NewLine;
                cmdText += "left join plan_item pf on pf.plf_id = ci.cmi_plf_id" + Environment.NewLine;
                cmdText += "left join cymerel_system cs on pf.plf_cymerel_id = cs.cymerel_id" + Environment.NewLine; //Pour filtrer sur les assemblages
                cmdText += "left join plan_operation pcf on pcf.pcf_plf_id = pf.plf_id" + Environment.NewLine;
                cmdText += "left join rel_operation_phase r on pcf.pcf_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join rel_gamme_operation rgo on rgo.rgo_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join gamme g on rgo.rgo_gal_id = g.gal_id" + Environment.NewLine;
                cmdText += "where ci.cmi_id=" + elementId.ToString() + Environment.NewLine;
                cmdText += "order by cs.cymerel_lot asc, pf.plf_pce_reference asc" + Environment.NewLine;
            }
            else
            {
                // The exception is raised for any other Level value after the wrapper text has
                // been started. Nothing has been sent to the database at that point.
                throw new ArgumentOutOfRangeException(nameof(level));
            }

            // The shared tail is appended with useValidationComm true, so the non-conformity
            // statistics are actually computed for these levels.
            cmdText += GetPartStatForAutoMarkingQueryText(true); //Récupérer les informations produits
            // stat_nb_nc and pce_designation refer to columns produced by the tail. For example,
            // rows with stat_nb_nc 12 come before rows with 7, and ties are broken by plan_stat
            // and then pce_designation, all descending.
            cmdText += "order by stat_nb_nc desc,plan_stat desc," + Environment.NewLine;//Ordonner en fonction de devis statut activité,commande+2,planification+2,commande+1,pral+1,pral validés,planning fabrication validé, planning fabrication
            cmdText += "pce_designation desc" + Environment.NewLine;
            // This closes the inner row query; the join below then attaches plan_stat by the pair
            // pce_id and plf_id.
            cmdText += ") temp";
            cmdText += " left join plan_stat plan on temp.pce_id = plan.pce_id and temp.plf_id = plan.plf_id";//Récupérer les informations produits Non conforme
            cmdText += ") temp";

            SP_DataTable result = null;
            // Only @LEVEL is bound, and only for Plan, because no other branch's text contains
            // that placeholder. The Level value is passed as its underlying int.
            var cmd = ConnexionManager.Default.GetCommand(cmdText);
            if (level == Level.Plan)
                ConnexionManager.Default.AddIntParameter(cmd, "@LEVEL", (int)level);
            // The data adapter returned by this call is not kept here, unlike the MEF overload,
            // which stores it in _da.
            ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result, false, false);
            // STAT_ID comes from the plan_stat join in the middle layer. The table is keyed on it
            // before the rows are converted, and the true flag matches the true passed to the
            // shared tail.
            result.PrimaryKey = new DataColumn[] { result.Columns["STAT_ID"] };
            return AutoMarkPartStatList.GetFromDataTable(result, true);
        }

        public static AutoMarkPartStatList GetForImportPartStatForAutoMarking(int noImport)
        {
            // Import numbers must be positive. The exception carries no parameter name, unlike the
            // overload above.
            if (noImport <= 0)
            {
                throw new ArgumentException();
            }

            var cmdText = string.Empty;
            cmdText += "select temp.*, '' as ERROR_TEXT from (" + Environment.NewLine; //Pour avoir une colonne de texte vide
            cmdText += "select temp.*, plan.stat_id as stat_id, plan.stat as plan_stat from (" + Environment.NewLine;
            // Rows are read from the SP_IMPORT_PCE import table, which already holds columns such
            // as ST_NAME, ST_COLOR and the Activite_comm_jou fields. These columns are therefore
            // selected by name instead of being computed from joins.
            cmdText += "select " + Environment.NewLine;
            cmdText += "pce_id,"+Environment.NewLine;
            cmdText += "plf_id,"+Environment.NewLine;
            cmdText += "cymerel_id,"+Environment.NewLine;
            cmdText += "cymerel_path,"+Environment.NewLine;
            cmdText += "image,"+Environment.NewLine;
            cmdText += "numphase as numphase,"+Environment.NewLine;
            cmdText += "refmou as refmou,"+Environment.NewLine;
            cmdText += "designmou as designmou,"+Environment.NewLine;
            cmdText += "maitre as maitre,"+Environment.NewLine;
            cmdText += "designation as designation,"+Environment.NewLine;
            cmdText += "drawingid as drawingid," + Environment.NewLine;
            cmdText += "qty," + Environment.NewLine;
            cmdText += "plan as plan,"+Environment.NewLine;
            cmdText += "nb_external as nb_external," + Environment.NewLine;
            cmdText += "nb_entered as nb_entered," + Environment.NewLine;
            cmdText += "ST_NAME,"+Environment.NewLine;
            cmdText += "ST_COLOR,"+Environment.NewLine;
            cmdText += "Activite_comm_jou_id," + Environment.NewLine;
            cmdText += "Activite_comm_jou_name,"+Environment.NewLine;
            cmdText += "Activite_comm_jou_color,"+Environment.NewLine;
            cmdText += "matassoc,"+Environment.NewLine;
            cmdText += "gamme" + Environment.NewLine;
            cmdText += "from SP_IMPORT_PCE" + Environment.NewLine;
            // Unlike the level overload, the import number is bound as a parameter rather than
            // spliced into the text.
            cmdText += "where noimport = @noImport" + Environment.NewLine;
            // Here the tail follows the where clause directly, and no outer "order by stat_nb_nc"
            // is added, so the rows come back without the ordering that the level overload
            // applies.
            cmdText += GetPartStatForAutoMarkingQueryText(true); //Récupérer les informations produits
            cmdText += ") temp" + Environment.NewLine;
            cmdText += " left join plan_stat plan on temp.pce_id = plan.pce_id and temp.plf_id = plan.plf_id";//Récupérer les informations produits Non conforme
            cmdText += ") temp" + Environment.NewLine;
            
            SP_DataTable result = null;
            var cmd = ConnexionManager.Default.GetCommand(cmdText);
            
            // The parameter name must match the @noImport placeholder written into the where
            // clause above.
            ConnexionManager.Default.AddIntParameter(cmd, "@noImport", noImport);
            
            ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result, false, false);
            // The table is keyed on STAT_ID and converted with the true flag, the same as in the
            // level overload.
            result.PrimaryKey = new DataColumn[] { result.Columns["STAT_ID"] };
            return AutoMarkPartStatList.GetFromDataTable(result, true);
        }

        /// <summary>
        /// Récupérer la liste des pièces pour la liste des stats including master plan_item
        /// </summary>
        /// <param name="mefId">paramètre de MEF_ID dans la table MEF (table qui contient le liste des stat de tableau de bord de la production, cette fonction est spécialement appelée pour la table tableau de bord, comme il y a des pièce inexistantes dans CYMEREL_SYSTEM (Mais existant dans PLAN_ITEM))</param>
        /// <returns>la liste des pièce contient les pièce dans la table MEF</returns>
        public static AutoMarkPartStatList GetPartStatForAutoMarking(int mefId)
        {
            // Any failure inside this block, whether it occurs while building, executing or
            // converting, is caught below and turned into a null result, so callers must check for
            // null.
            try
            {
                var cmdText = string.Empty;
                cmdText += "select temp.*, '' as ERROR_TEXT from (" + Environment.NewLine; //Pour avoir une colonne de texte vide
                cmdText += "select temp.*, plan.stat_id as stat_id, plan.stat as plan_stat from (" + Environment.NewLine;
                cmdText += "select" + Environment.NewLine;
                cmdText += "pf.plf_pce_id as pce_id,";
                cmdText += "pf.plf_id as plf_id,";
                // For the dashboard the assembly path is read from the MEF row, since some parts
                // exist in PLAN_ITEM but not in CYMEREL_SYSTEM.
                cmdText += "mef.MEF_CYMEREL_PATH as cymerel_path,";
                // The external quantity is computed per MEF row through
                // SP_FNC_PROD_GET_EXTERNAL_TOTAL_QTY_BY_MEF, not per plan item as in the other
                // overloads.
                cmdText += "prirobex.SP_FNC_PROD_GET_EXTERNAL_TOTAL_QTY_BY_MEF(mef.MEF_ID) as nb_external," + Environment.NewLine;
                // The phase is converted to text here, while the other overloads return
                // r.rop_phase unconverted.
                cmdText += "to_varchar( r.rop_phase) as numphase," + Environment.NewLine;
                cmdText += "pf.plf_pce_reference as refmou," + Environment.NewLine;
                cmdText += "pf.plf_pce_designation as designmou," + Environment.NewLine;
                // maitre and designation are read from the plan item's master fields, not from its
                // cymerel fields.
                cmdText += "pf.plf_master_reference as maitre," + Environment.NewLine;
                cmdText += "pf.plf_master_designation as designation," + Environment.NewLine;
                cmdText += "pf.plf_qty as qty," + Environment.NewLine;
                // As in the Part branch, the drawing reference comes from the active dossier
                // revision reached through dossier_modification and dossier_plan.
                cmdText += "dr.dwg_reference as plan," + Environment.NewLine;
                cmdText += "pf.plf_dwg_id as drawingid," + Environment.NewLine;
                cmdText += "g.GAL_REFERENCE as gamme," + Environment.NewLine;
                cmdText += "pf.plf_pcf_associated_mat as matassoc," + Environment.NewLine;
                cmdText += "prirobex.SP_FNC_PROD_GET_NB_ENTERED_TOTAL_BY_PLF(pf.plf_id) as nb_entered" + Environment.NewLine;
                cmdText += "from mef mef" + Environment.NewLine;

                // The chain goes from mef to its command master and then to that master's plan
                // item. A MEF row with no command master still produces one row, with null part
                // columns.
                cmdText += "left join command_master mst on mef.mef_cdm_id = mst.cdm_id" + Environment.NewLine;
                cmdText += "left join (select distinct ppn_plf_id from plan_part) pp on mst.cdm_plf_id = pp.ppn_plf_id" + Environment.NewLine;
                cmdText += "left join plan_item pf on mst.cdm_plf_id = pf.plf_id" + Environment.NewLine;
                cmdText += "left join plan_operation pcf on pcf.pcf_plf_id = pf.plf_id" + Environment.NewLine;
                cmdText += "left join rel_operation_phase r on pcf.pcf_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join rel_gamme_operation rgo on rgo.rgo_rop_id = r.rop_id" + Environment.NewLine;
                cmdText += "left join gamme g on rgo.rgo_gal_id = g.gal_id" + Environment.NewLine;

                cmdText += "left join dossier_modification dm on dm.dom_id = pf.plf_dom_id" + Environment.NewLine;
                cmdText += "left join dossier_plan dpl on dpl.dpl_id = dm.dom_dpl_id" + Environment.NewLine;
                cmdText += "left join dossier_revision dr on dr.dwg_id = dpl.dpl_dwg_id and dr.dwg_isactive = 1" + Environment.NewLine;
                // mefId is not range-checked. An id with no MEF row simply gives an empty result,
                // unless the steps that follow throw.
                cmdText += "where mef.MEF_ID = @mef_ID" + Environment.NewLine;
                cmdText += "order by mef.mef_cymerel_lot_id asc, mef.mef_auto_reference asc" + Environment.NewLine;
                // The tail is appended with useValidationComm false, which empties its statistics
                // subquery. stat and stat_nb_nc therefore come back null for every row of this
                // overload.
                cmdText += GetPartStatForAutoMarkingQueryText(false); //Récupérer les informations produits
                cmdText += "order by stat_nb_nc desc,plan_stat desc," + Environment.NewLine;//Ordonner en fonction de devis statut activité,commande+2,planification+2,commande+1,pral+1,pral validés,planning fabrication validé, planning fabrication
                cmdText += "pce_designation desc" + Environment.NewLine;
                cmdText += ") temp" + Environment.NewLine;
                cmdText += " left join plan_stat plan on temp.pce_id = plan.pce_id and temp.plf_id = plan.plf_id";

                cmdText += ") temp";
                SP_DataTable result = null;
                var cmd = ConnexionManager.Default.GetCommand(cmdText);
                // The id is bound with an explicit DbType.Int32 through AddParameter rather than
                // AddIntParameter.
                ConnexionManager.Default.AddParameter(cmd, "@mef_ID", System.Data.DbType.Int32, mefId);

                // The data adapter used for the fill is kept in the class field _da, whereas the
                // other two overloads discard it.
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result, false, false);
                result.PrimaryKey = new DataColumn[] { result.Columns["STAT_ID"] };
                // The false flag here matches the false passed to the shared tail, in which the
                // statistics are suppressed.
                return AutoMarkPartStatList.GetFromDataTable(result, false);
            }
            catch
            {
                // Every exception is swallowed at this point, including an unsupported column or a
                // database error, and the caller only sees null.
                return null;
            }
        }

        static string GetPartStatForAutoMarkingQueryText(bool useValidationComm)
        {
            var cmdTxt = string.Empty;
            cmdTxt += GetQueryMasterPartTableForPartList() + Environment.NewLine;
            cmdTxt += GetQueryFinishedPartTableForPartList() + Environment.NewLine;
            //Récupérer les statistiques de commande
            cmdTxt += "left join (" + Environment.NewLine;
            // The window sum adds stat across all plan items of the same part. For example, two
            // plan items of one part with stat 7 and 5 both get stat_nb_nc 12.
            cmdTxt += "select temp1.*, sum(stat) over(partition by pce_id) as stat_nb_nc from (" + Environment.NewLine;
            // stat is the planned quantity minus the non-conforming quantity. For example, PLF_QTY
            // 10 with NC_QTY 3 gives stat 7.
            cmdTxt += "select temp.*, temp.PLF_QTY-temp.NC_QTY as stat from (" + Environment.NewLine;
            cmdTxt += "select " + Environment.NewLine;
            cmdTxt += "PLF.PLF_PCE_ID as pce_id," + Environment.NewLine;
            cmdTxt += "PLF.PLF_ID as PLF_ID," + Environment.NewLine;
            // Only cost rows that carry a non-conformity id add their quantity. For example, rows
            // of 2 and 1 with opc_nc_id set, plus a row of 4 without it, give nc_qty 3.
            cmdTxt += "sum(case when opc.opc_nc_id is null then 0 else opc.opc_qty end) as nc_qty," + Environment.NewLine;
            cmdTxt += "PLF.PLF_QTY as PLF_QTY," + Environment.NewLine;
            cmdTxt += "PLF.PLF_CYMEREL_ID as plf_cymerel_id" + Environment.NewLine;
            cmdTxt += "from plan_item plf" + Environment.NewLine;
            cmdTxt += "left join object_part_cost opc on opc.opc_plf_id = plf.plf_id" + Environment.NewLine;
            // The inner join and the accept filter mean that only costs with an accepted response
            // and a nonzero quantity take part, so a plan item with none of them produces no
            // statistics row.
            cmdTxt += "inner join respmail_response r on opc.opc_response_id = r.response_id" + Environment.NewLine;
            cmdTxt += "where plf.plf_id = @ID" + Environment.NewLine;
            cmdTxt += "and opc.opc_qty <>0 ";
            cmdTxt += "and r.response_accept = 1" + Environment.NewLine;
            // When useValidationComm is false, "and 1=0" makes the where clause always false. The
            // subquery then returns no rows and the left join leaves the statistics columns null.
            if (!useValidationComm)
            {
                cmdTxt += "and 1=0" + Environment.NewLine;
            }
            cmdTxt += "group by PLF.PLF_PCE_ID,PLF.PLF_ID,PLF.PLF_QTY,PLF.PLF_CYMEREL_ID" + Environment.NewLine;
            cmdTxt += ") temp" + Environment.NewLine;
            cmdTxt += ") temp1" + Environment.NewLine;
            // The join is on pce_id only, so a part with several plan items joins once for each of
            // its statistics rows.
            cmdTxt += ") temp2 on temp2.pce_id = temp.pce_id" + Environment.NewLine;
            return cmdTxt;
        }

        /// <summary>
        /// Returns a WITH clause that defines MASTER_PART. It holds the selected PCE_ID values,
        /// followed (with UNION ALL, so repeats are kept) by the PLAN_PART components of their plan
        /// items. Both arguments are pasted verbatim into the SQL, so they must be a table name or
        /// variable and a column name valid in that SQL.
        /// </summary>
        public static string GetQueryMasterPartTableForPartList(string selectPartTableName = "@SELECTED_PART", string pceIdField = "PCE_ID")
        {
            // A plan item counts only when its quantity is above zero and above the command
            // master's validated quantity. For example, PLF_QTY 10 with CDM_VALIDATED_QTY 4 is
            // kept, while 10 with 10 is dropped. The two inner branches cover the equal and the
            // unequal cymerel id cases, and only NOMENCLATURE plan parts whose cymerel system
            // exists are added.
            var cmdText = @"
WITH MASTER_PART AS  
    (  SELECT " + pceIdField + @" 
        FROM " + selectPartTableName + @" 
        UNION ALL   
		SELECT PPN_PCE_ID FROM PLAN_PART PP JOIN (SELECT PL.PLF_ID,PL.PLF_PCE_ID,PL.PLF_CYMEREL_ID 
		FROM " + selectPartTableName + @" ST
		INNER JOIN PLAN_ITEM PL ON ST." + pceIdField + @" =PL.PLF_PCE_ID
		INNER JOIN COMMAND_MASTER CM ON PL.PLF_CYMEREL_ID =CM.CDM_CYMEREL_ID AND PL.PLF_ID=CM.CDM_PLF_ID
		WHERE NOT(PL.PLF_QTY<=CM.CDM_VALIDATED_QTY OR PL.PLF_QTY<=0) 
        UNION ALL 
		SELECT PL.PLF_ID,PL.PLF_PCE_ID,PL.PLF_CYMEREL_ID 
		FROM " + selectPartTableName + @" ST  
		INNER JOIN PLAN_ITEM PL ON ST." + pceIdField + @" =PL.PLF_PCE_ID
		INNER JOIN COMMAND_MASTER CM ON PL.PLF_CYMEREL_ID !=CM.CDM_CYMEREL_ID AND PL.PLF_ID=CM.CDM_PLF_ID
		WHERE NOT(PL.PLF_QTY<=CM.CDM_VALIDATED_QTY OR PL.PLF_QTY<=0)) TAB ON PP.PPN_PLF_ID=TAB.PLF_ID 
		INNER JOIN CYMEREL_SYSTEM CS ON CS.CYMEREL_ID=TAB.PLF_CYMEREL_ID
		AND PP.PPN_CND_ID=FRMW_FNC_APP_GETCODENAMEDEFINITIONID('cnd_code', 0, 'NOMENCLATURE')
        ) 
";
            // The text ends after the closing parenthesis of MASTER_PART, which leaves room for
            // further table expressions to follow.
            return cmdText;
        }

        /// <summary>
        /// Returns the FINISHED_PART table expression. Because the text starts with a comma, it is
        /// only valid when appended right after the text of GetQueryMasterPartTableForPartList, as
        /// the shared tail does. The same verbatim-splicing rule applies to both arguments.
        /// </summary>
        public static string GetQueryFinishedPartTableForPartList(string selectPartTableName = "@SELECTED_PART", string pceIdField = "PCE_ID")
        {
            // FINISHED_PART joins two selections with UNION, which drops duplicate PCE_ID values.
            // The first covers parts flagged in nomenclature; the second covers parts not in
            // nomenclature whose PVT and CNA type fields are both nonzero. In both, the command
            // master's validated quantity must reach PLF_QTY and the summed saved quantity must
            // reach PLF_QTY. For example, PLF_QTY 5 with saved quantities of 3 and 2 passes, while
            // 3 and 1 does not. The saved quantity uses pcf_piece_qty_save when the part's
            // sub-item total is positive, and pcf_piece_qty otherwise.
            var cmdText = @"
, FINISHED_PART AS
(
	(
	select FIRST_PCE." + pceIdField + @" as PCE_ID
		from (
				select temp." + pceIdField + @" from " + selectPartTableName + @" temp
				inner join PLAN_ITEM PL on PL.PLF_PCE_ID = temp." + pceIdField + @"
				WHERE PL.PLF_ID IN 
				(
					select PLF.PLF_ID from PLAN_ITEM PLF
					left join (
						select PLF1.PLF_PCE_ID,
						case when pf.qtysave>0 then sum(po.pcf_piece_qty_save) else sum(po.pcf_piece_qty) end as qtysave,
						PLF1.PLF_ID from PLAN_ITEM PLF1
						left join PLAN_OPERATION po on po.pcf_plf_id=PLF1.PLF_ID
						left join (
							select PLF_PCE_ID,sum(PLF_QTY1) as qtysave from (
								select PLF3.PLF_PCE_ID,
								case when sum(po.pcf_piece_qty_save)>0 then sum(po.pcf_piece_qty_save) else sum(po.pcf_piece_qty) end as PLF_QTY1,PLF3.PLF_ID from PLAN_ITEM PLF3
								left join PLAN_OPERATION po on po.pcf_plf_id=PLF3.PLF_ID
								inner join COMMAND_ITEM ci on PLF3.PLF_ID =ci.CMI_PLF_ID
								where PLF3.PLF_PCE_ID<>PLF3.PLF_MASTER_ID and PLF3.PLF_PCE_ID<>0
								group by PLF3.PLF_ID,PLF3.PLF_PCE_ID
							)temppp group by PLF_PCE_ID
						) pf on PLF1.PLF_PCE_ID=pf.PLF_PCE_ID
						group by PLF1.PLF_PCE_ID,PLF1.PLF_ID,pf.qtysave
					) qtes on PLF.PLF_ID=qtes.PLF_ID
					inner join ACTIVITE_PROD_SUIVI_PCE aps on PLF.PLF_PCE_ID=aps.PCE_ID	
					inner join COMMAND_ITEM ci on PLF.PLF_ID =ci.CMI_PLF_ID
					inner join COMMAND_MASTER cm on ci.CMI_CDM_ID =cm.CDM_ID
					inner join ACTIVITE_PROD_SUIVI_CDE aps1 on aps1.CDM_ID=cm.CDM_ID
					inner join RESPMAIL_RESPONSE rr on cm.cdm_response_id = rr.response_id 
					WHERE ACTIVITE_PROD_SUIVI_PCE_IN_NOMENCLATURE=1
					AND PLF.PLF_QTY<=cm.CDM_VALIDATED_QTY
						GROUP BY PLF.PLF_ID,qtes.qtysave,PLF.PLF_QTY HAVING (sum(qtes.qtysave)>=PLF.PLF_QTY)
				)  GROUP BY temp." + pceIdField + @"
		)FIRST_PCE
	)
	UNION
	(
	select FIRST_PCE." + pceIdField + @" as PCE_ID
		from (
				select temp." + pceIdField + @" from " + selectPartTableName + @" temp
				inner join PLAN_ITEM PL on PL.PLF_PCE_ID = temp." + pceIdField + @"
				WHERE PL.PLF_ID IN 
				(
                    select PLF.PLF_ID from PLAN_ITEM PLF
					left join (
						select PLF1.PLF_PCE_ID,
						case when pf.qtysave>0 then sum(po.pcf_piece_qty_save) else sum(po.pcf_piece_qty) end as qtysave,
						PLF1.PLF_ID from PLAN_ITEM PLF1
						left join PLAN_OPERATION po on po.pcf_plf_id=PLF1.PLF_ID
						left join (
							select PLF_PCE_ID,sum(PLF_QTY1) as qtysave from (
								select PLF3.PLF_PCE_ID,
								case when sum(po.pcf_piece_qty_save)>0 then sum(po.pcf_piece_qty_save) else sum(po.pcf_piece_qty) end as PLF_QTY1,PLF3.PLF_ID from PLAN_ITEM PLF3
								left join PLAN_OPERATION po on po.pcf_plf_id=PLF3.PLF_ID
								inner join COMMAND_ITEM ci on PLF3.PLF_ID =ci.CMI_PLF_ID
								where PLF3.PLF_PCE_ID<>PLF3.PLF_MASTER_ID and PLF3.PLF_PCE_ID<>0
								group by PLF3.PLF_ID,PLF3.PLF_PCE_ID
							)temppp group by PLF_PCE_ID
						) pf on PLF1.PLF_PCE_ID=pf.PLF_PCE_ID
						group by PLF1.PLF_PCE_ID,PLF1.PLF_ID,pf.qtysave
					) qtes on PLF.PLF_ID=qtes.PLF_ID
					inner join ACTIVITE_PROD_SUIVI_PCE aps on PLF.PLF_PCE_ID=aps.PCE_ID	
					inner join COMMAND_ITEM ci on PLF.PLF_ID =ci.CMI_PLF_ID
					inner join COMMAND_MASTER cm on ci.CMI_CDM_ID =cm.CDM_ID
					inner join ACTIVITE_PROD_SUIVI_CDE aps1 on aps1.CDM_ID=cm.CDM_ID
                    inner join RESPMAIL_RESPONSE rr on cm.cdm_response_id = rr.response_id 
					WHERE ACTIVITE_PROD_SUIVI_PCE_IN_NOMENCLATURE=0 AND ACTIVITE_PROD_SUIVI_PCE_TYPE_PVT<>0 AND ACTIVITE_PROD_SUIVI_PCE_TYPE_CNA<>0
					AND PLF.PLF_QTY<=cm.CDM_VALIDATED_QTY
					GROUP BY PLF.PLF_ID,qtes.qtysave,PLF.PLF_QTY HAVING (sum(qtes.qtysave)>=PLF.PLF_QTY)
				)  GROUP BY temp." + pceIdField + @"
		)FIRST_PCE
	)
)
";
            // The returned text ends with the closing parenthesis of FINISHED_PART and contains no
            // main select, so the caller's following text must supply it.
            return cmdText;
        }
    }
}
