namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    /// <summary>
    /// The log texts the girder CAM export's crossing analysis (Export.calculatePreciseCrossingType, another version) writes by key. Its language table
    /// did not come with the commit, so each key is handed on as its own text.
    /// </summary>
    internal static class ConstantLangText
    {
        public const string _1_38__export__cam_fenrevex = nameof(_1_38__export__cam_fenrevex);
        public const string _1_41__building_crosses = nameof(_1_41__building_crosses);
        public const string _1_45__building_crosses = nameof(_1_45__building_crosses);
        public const string _1_45__construction_cuts = nameof(_1_45__construction_cuts);
        public const string _1_45__not_assigned = nameof(_1_45__not_assigned);
        public const string _1_47__front_cross = nameof(_1_47__front_cross);
        public const string _1_48__back_cross = nameof(_1_48__back_cross);
        public const string _1_56__justify_axis = nameof(_1_56__justify_axis);
        public const string _2_32__analize_part = nameof(_2_32__analize_part);
        public const string _3_36__x = nameof(_3_36__x);
        public const string _3_37__x_m_180 = nameof(_3_37__x_m_180);
        public const string _3_38__y = nameof(_3_38__y);
        public const string _3_39__y_m_180 = nameof(_3_39__y_m_180);
        public const string _3_40__z = nameof(_3_40__z);
        public const string _3_41__z_m_180 = nameof(_3_41__z_m_180);
        public const string _3_42__currently_found = nameof(_3_42__currently_found);
    }
}
