// The column names of another version's macro rows (Entity.Sp.CAMMacro_.Factory, in no part; here under the caller's namespace, as a top-level Entity would hide Eyeshot's Entity), written from their caller, the
// part-action macro dialog FormMacroManager, which makes these columns of the loaded macro table writable. Only CDR_PROCESS is
// a column this tree's macro row (030's CamMacro_Row) shows: its own name (chosen); the others are in neither 030's
// CamMacro_Table (CMA_*) nor its row (CDR_NAME/CDR_PROCESS/CDR_A..T/CDR_ALPHA/CDR_BETA), so their names throw.
using System;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction.Entity.Sp
{
    public static class CAMMacro_
    {
        public static class Factory
        {
            public const string COLUMN_CDR_PROCESS = "CDR_PROCESS";

            public static string COLUMN_NAME_ => throw NoColumn(nameof(COLUMN_NAME_));
            public static string COLUMN_COMMENT_ => throw NoColumn(nameof(COLUMN_COMMENT_));
            public static string COLUMN_CDR_CAL_ => throw NoColumn(nameof(COLUMN_CDR_CAL_));
            public static string COLUMN_CDR_INC_CAL_ => throw NoColumn(nameof(COLUMN_CDR_INC_CAL_));
            public static string COLUMN_CDR_LEAD_IN_ => throw NoColumn(nameof(COLUMN_CDR_LEAD_IN_));
            public static string COLUMN_CDR_LEAD_OUT_ => throw NoColumn(nameof(COLUMN_CDR_LEAD_OUT_));
            public static string COLUMN_CDR_MARKING_ => throw NoColumn(nameof(COLUMN_CDR_MARKING_));
            public static string COLUMN_CDR_MICRO_JOINT_ => throw NoColumn(nameof(COLUMN_CDR_MICRO_JOINT_));
            public static string COLUMN_CDR_MIN_CUTTING_ => throw NoColumn(nameof(COLUMN_CDR_MIN_CUTTING_));
            public static string COLUMN_CDR_MIN_DIST_TAB => throw NoColumn(nameof(COLUMN_CDR_MIN_DIST_TAB));
            public static string COLUMN_CDR_NEST_MANUAL_ => throw NoColumn(nameof(COLUMN_CDR_NEST_MANUAL_));
            public static string COLUMN_CDR_NEST_ON_PARTS_ => throw NoColumn(nameof(COLUMN_CDR_NEST_ON_PARTS_));
            public static string COLUMN_CDR_NESTING_M_ => throw NoColumn(nameof(COLUMN_CDR_NESTING_M_));
            public static string COLUMN_CDR_OVERCUT_ => throw NoColumn(nameof(COLUMN_CDR_OVERCUT_));
            public static string COLUMN_CDR_PAH_EXT_ => throw NoColumn(nameof(COLUMN_CDR_PAH_EXT_));
            public static string COLUMN_CDR_PROLONG_ => throw NoColumn(nameof(COLUMN_CDR_PROLONG_));
            public static string COLUMN_CDR_RACE_TRACK_ => throw NoColumn(nameof(COLUMN_CDR_RACE_TRACK_));
            public static string COLUMN_CDR_RADIUS => throw NoColumn(nameof(COLUMN_CDR_RADIUS));
            public static string COLUMN_CDR_SHRINK_ => throw NoColumn(nameof(COLUMN_CDR_SHRINK_));
            public static string COLUMN_CDR_SLOW_ => throw NoColumn(nameof(COLUMN_CDR_SLOW_));
            public static string COLUMN_CDR_SPEED_ => throw NoColumn(nameof(COLUMN_CDR_SPEED_));
            public static string COLUMN_CDR_SPEED_F => throw NoColumn(nameof(COLUMN_CDR_SPEED_F));
            public static string COLUMN_CDR_STACK_ => throw NoColumn(nameof(COLUMN_CDR_STACK_));

            private static Exception NoColumn(string name)
            {
                return new NotImplementedException("CAMMacro_.Factory." + name + ": no table of this tree gives that column");
            }
        }
    }
}
