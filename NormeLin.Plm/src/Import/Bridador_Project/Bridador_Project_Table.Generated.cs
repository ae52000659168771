/*
 * Describes the import table t_x_bridador_project to the base Table class. SetDescription gives
 * the table its name, its id column, its data columns, a key and a set of standard columns, and
 * GoFactorySave hands saving to Bridador_Project_Factory.
 */
using Jalvavel.Logic.Objects;
using NormeLin;

namespace NormeLin.Plm.Import.Bridador_Project {
    public class Bridador_Project_Table : Table<Bridador_Project_Row> {
        public Bridador_Project_Table(SP_DataTable dt) : base(dt) {
        }

        protected override void SetDescription() {
            nomTable = "t_x_bridador_project";
            {
                // withBlock is simply this, so every call below configures this table instance.
                var withBlock = this;
                {
                    withBlock.sChampId = "xlndp_id";
                    withBlock.CreateColumn("xlndp_id", "xlndp_source", "xlndp_source_project_number", "xlndp_mode", "xlndp_created_on", "xlndp_created_by", "xlndp_modified_on", "xlndp_modified_by", "xlndp_enter_on", "xlndp_enter_by", "xlndp_check_on", "xlndp_check_by", "xlndp_external_site_id", "xlndp_external_project_id", "xlndp_external_parent_project_id", "xlndp_external_template_id", "xlndp_order", "xlndp_import_operation_on", "xlndp_import_operation_by", "xlndp_critical_value", "xlndp_exception_value", "xlndp_server_only", "xlndp_purpose", "xlndp_client", "xlndp_project_location", "xlndp_proj_est_label", "xlndp_proj_contract_label", "xlndp_proj_ref_label", "xlndp_id_external", "xlndp_portal_label1", "xlndp_portal_label2", "xlndp_portal_label3", "xlndp_portal_label4", "xlndp_portal_label1_type", "xlndp_portal_label2_type", "xlndp_portal_label3_type", "xlndp_portal_label4_type");
                    // The key passed to CreateKey is the pair of source and source project number,
                    // which is separate from the id column xlndp_id set above.
                    withBlock.CreateKey("xlndp_source", "xlndp_source_project_number");
                    withBlock.CreateStandardColumn("xlndp_raw_data", "xlndp_date", "xlndp_log", "xlndp_project_info");
                }
            }
        }

        protected override void GoFactorySave() {
            Bridador_Project_Factory.Save(this);
        }
    }
}
