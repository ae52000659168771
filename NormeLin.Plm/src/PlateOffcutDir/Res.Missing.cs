using System;

namespace NormeLin.Plm.PlateOffcutDir
{
    /// <summary>
    /// Resource texts the plate offcut row reads its column names through (another version's string resource). The
    /// resource did not come with the commit: reading a text throws.
    /// </summary>
    internal static class Res
    {
        internal static string cutting_delete_bevel_cat => throw new NotSupportedException("Res.cutting_delete_bevel_cat: its body did not come with the commit");
        internal static string cutting_delete_bevel_name => throw new NotSupportedException("Res.cutting_delete_bevel_name: its body did not come with the commit");
        internal static string dgv_import_bar_name => throw new NotSupportedException("Res.dgv_import_bar_name: its body did not come with the commit");
        internal static string filepath_filemanager => throw new NotSupportedException("Res.filepath_filemanager: its body did not come with the commit");
        internal static string general_mat_nam => throw new NotSupportedException("Res.general_mat_nam: its body did not come with the commit");
        internal static string general_qty => throw new NotSupportedException("Res.general_qty: its body did not come with the commit");
        internal static string general_weight => throw new NotSupportedException("Res.general_weight: its body did not come with the commit");
        internal static string general_width => throw new NotSupportedException("Res.general_width: its body did not come with the commit");
        internal static string import_tunisilam_bar_name => throw new NotSupportedException("Res.import_tunisilam_bar_name: its body did not come with the commit");
        internal static string infopanel_bar_id => throw new NotSupportedException("Res.infopanel_bar_id: its body did not come with the commit");
        internal static string infopanel_guid => throw new NotSupportedException("Res.infopanel_guid: its body did not come with the commit");
        internal static string infopanel_nst_guid => throw new NotSupportedException("Res.infopanel_nst_guid: its body did not come with the commit");
        internal static string infopanel_plateoffcut_bar_id => throw new NotSupportedException("Res.infopanel_plateoffcut_bar_id: its body did not come with the commit");
        internal static string infopanel_plateoffcut_eurodoc => throw new NotSupportedException("Res.infopanel_plateoffcut_eurodoc: its body did not come with the commit");
        internal static string infopanel_plateoffcut_filename => throw new NotSupportedException("Res.infopanel_plateoffcut_filename: its body did not come with the commit");
        internal static string infopanel_plateoffcut_filepath => throw new NotSupportedException("Res.infopanel_plateoffcut_filepath: its body did not come with the commit");
        internal static string infopanel_plateoffcut_guid => throw new NotSupportedException("Res.infopanel_plateoffcut_guid: its body did not come with the commit");
        internal static string infopanel_plateoffcut_nst_guid => throw new NotSupportedException("Res.infopanel_plateoffcut_nst_guid: its body did not come with the commit");
        internal static string mat_id => throw new NotSupportedException("Res.mat_id: its body did not come with the commit");
        internal static string mat_str => throw new NotSupportedException("Res.mat_str: its body did not come with the commit");
        internal static string neserr => throw new NotSupportedException("Res.neserr: its body did not come with the commit");
        internal static string nest_list_plaque_filename => throw new NotSupportedException("Res.nest_list_plaque_filename: its body did not come with the commit");
        internal static string nesting_neserr => throw new NotSupportedException("Res.nesting_neserr: its body did not come with the commit");
        internal static string nst_material => throw new NotSupportedException("Res.nst_material: its body did not come with the commit");
        internal static string nst_prf_id => throw new NotSupportedException("Res.nst_prf_id: its body did not come with the commit");
        internal static string olv_length => throw new NotSupportedException("Res.olv_length: its body did not come with the commit");
        internal static string olv_reusable => throw new NotSupportedException("Res.olv_reusable: its body did not come with the commit");
        internal static string partview_bevel_format => throw new NotSupportedException("Res.partview_bevel_format: its body did not come with the commit");
        internal static string plaeoffcut_used_qty => throw new NotSupportedException("Res.plaeoffcut_used_qty: its body did not come with the commit");
        internal static string plateoffcut_area => throw new NotSupportedException("Res.plateoffcut_area: its body did not come with the commit");
        internal static string plateoffcut_boo_pb => throw new NotSupportedException("Res.plateoffcut_boo_pb: its body did not come with the commit");
        internal static string plateoffcut_default_mat => throw new NotSupportedException("Res.plateoffcut_default_mat: its body did not come with the commit");
        internal static string plateoffcut_error_import_no_matcod_found => throw new NotSupportedException("Res.plateoffcut_error_import_no_matcod_found: its body did not come with the commit");
        internal static string plateoffcut_etiquette => throw new NotSupportedException("Res.plateoffcut_etiquette: its body did not come with the commit");
        internal static string plateoffcut_file_dat => throw new NotSupportedException("Res.plateoffcut_file_dat: its body did not come with the commit");
        internal static string plateoffcut_length => throw new NotSupportedException("Res.plateoffcut_length: its body did not come with the commit");
        internal static string plateoffcut_mat_cod_nam => throw new NotSupportedException("Res.plateoffcut_mat_cod_nam: its body did not come with the commit");
        internal static string plateoffcut_prod_qty => throw new NotSupportedException("Res.plateoffcut_prod_qty: its body did not come with the commit");
        internal static string plateoffcut_reusable => throw new NotSupportedException("Res.plateoffcut_reusable: its body did not come with the commit");
        internal static string plateoffcut_thickness => throw new NotSupportedException("Res.plateoffcut_thickness: its body did not come with the commit");
        internal static string plateoffcut_used_qty => throw new NotSupportedException("Res.plateoffcut_used_qty: its body did not come with the commit");
        internal static string plateoffcut_weight => throw new NotSupportedException("Res.plateoffcut_weight: its body did not come with the commit");
        internal static string plateoffcut_width => throw new NotSupportedException("Res.plateoffcut_width: its body did not come with the commit");
        internal static string production_location => throw new NotSupportedException("Res.production_location: its body did not come with the commit");
        internal static string sn_file_dat => throw new NotSupportedException("Res.sn_file_dat: its body did not come with the commit");
        internal static string sn_nest_colnam_nst_cst => throw new NotSupportedException("Res.sn_nest_colnam_nst_cst: its body did not come with the commit");
        internal static string sn_nest_column_neststk_loc => throw new NotSupportedException("Res.sn_nest_column_neststk_loc: its body did not come with the commit");
        internal static string sn_nest_column_neststk_mat_id => throw new NotSupportedException("Res.sn_nest_column_neststk_mat_id: its body did not come with the commit");
        internal static string sn_nest_column_neststk_str => throw new NotSupportedException("Res.sn_nest_column_neststk_str: its body did not come with the commit");
        internal static string sp_profile_mat_cod_nam => throw new NotSupportedException("Res.sp_profile_mat_cod_nam: its body did not come with the commit");
        internal static string sp_profile_qty => throw new NotSupportedException("Res.sp_profile_qty: its body did not come with the commit");
        internal static string sp_profile_thickness => throw new NotSupportedException("Res.sp_profile_thickness: its body did not come with the commit");
    }
}
