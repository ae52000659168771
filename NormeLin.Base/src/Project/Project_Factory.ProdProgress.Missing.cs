using System;
using System.Data;

namespace NormeLin.Base.Project
{
    /// <summary>
    /// The production monitor of one kind of production of a project and the name of its quantity column, which 082's
    /// GenerateReportProdProgress reads per plate type (another version's members); their query and column names did not
    /// come with the commit.
    /// </summary>
    public static partial class Project_Factory
    {
        /// <summary>The kinds of production the progress report reads (plate types 2, 3, 4, 31, 32).</summary>
        public enum TablePCS
        {
            FEEDBACK_UNIT = 0, // chosen
            DRILLING = 1, // chosen
            PLATE_CUT = 2, // chosen
            WELD_PART = 3, // chosen
            PRESS_BEND_ONE_SIDE_PART = 4, // chosen
        }

        public static string COL_FEEDBACK_UNIT => throw ProdProgressNotCome(nameof(COL_FEEDBACK_UNIT));
        public static string COL_DRILLING => throw ProdProgressNotCome(nameof(COL_DRILLING));
        public static string COL_PLATE_CUT => throw ProdProgressNotCome(nameof(COL_PLATE_CUT));
        public static string COL_WELD_PART => throw ProdProgressNotCome(nameof(COL_WELD_PART));
        public static string COL_PRESS_BEND_ONE_SIDE_PART => throw ProdProgressNotCome(nameof(COL_PRESS_BEND_ONE_SIDE_PART));

        /// <summary>The production monitor rows of the kind for the project (COM_ID).</summary>
        public static DataView GetProductionMonitor(TablePCS table, int comId)
        {
            throw ProdProgressNotCome(nameof(GetProductionMonitor));
        }

        private static NotSupportedException ProdProgressNotCome(string name)
        {
            return new NotSupportedException("Project_Factory." + name + ": did not come with the commit");
        }
    }
}
