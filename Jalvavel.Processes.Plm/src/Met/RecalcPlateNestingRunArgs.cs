/*
 * Bundles the inputs for one plate nesting recalculation run: three identifying integers, optional
 * tables and a database handle, and three behaviour flags. The constructor sets every privately
 * set property once, and those stay fixed afterwards. The four publicly settable properties are
 * not touched by the constructor. They keep their default values until the caller assigns them.
 * The Data alias lets every member type be written as a short path under NormeLin.
 */
using Data = NormeLin;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Met
{
    public class RecalcPlateNestingRunArgs
    {
        public int MefId { get; private set; }
        public int NestingId { get; private set; }
        public int NestingNumber { get; private set; }
        public bool GenerateIniDpr { get; private set; }
        public bool DoNesterAndPathfinder { get; private set; }
        public bool GenerateOffcutsOnly { get; private set; }
        /// <summary>
        /// Each table below defaults to null in the constructor, as does the database handle. A
        /// caller passing only the three integers gets null for all of them, and nothing here loads
        /// a replacement.
        /// </summary>
        public Data.Plm.Nestdet.Nestdet_Table NestdetTable { get; private set; }
        public Data.Plm.NestBar.NestBar_Table NestBarTable { get; private set; }
        public Data.Plm.NestItem.NestItem_Table NestItemTable { get; private set; }
        public Data.Plm.NestBar_Tool.NestBar_Tool_Table NestBarToolTable { get; private set; }
        public Data.Plm.Nestwspart.Nestwspart_Table NestwspartTable { get; private set; }
        public Data.Base.MaterialEquality.MaterialEqualityList BradavanMaterialEquality { get; private set; }
        public Data.SP_Database SpDatabase { get; private set; }
        public Data.Plm.Bundle.Bundle_Table BundleTable { get; private set; }
        /// <summary>
        /// This is a public field rather than a property, so any holder of the object can replace
        /// it after construction.
        /// </summary>
        public Data.Plm.Plate_Offcut.PlateOffcut_Table PlateOffcutTable;
        public Data.Plm.Neststk.Neststk_Table NeststkTable { get; private set; }
        /// <summary>
        /// ExportOffcutList and IsRefreshAgi start false. ExportOffcutIdList and
        /// PlateNestingDataManager start null until assigned.
        /// </summary>
        public bool ExportOffcutList { get; set; }
        public List<int> ExportOffcutIdList { get; set; }
        public bool IsRefreshAgi { get; set; }
        public Data.Plm.PlateNesting.PlateNestingDataManager PlateNestingDataManager { get; set; }

        public RecalcPlateNestingRunArgs(int mefId,
            int nestingId,
            int nestingNumber,
            Data.Plm.Nestdet.Nestdet_Table nestdetTable = null,
            Data.Plm.NestBar.NestBar_Table nestBarTable = null,
            Data.Plm.NestItem.NestItem_Table nestItemTable = null,
            Data.Plm.Nestwspart.Nestwspart_Table nestwspartTable = null,
            Data.Plm.NestBar_Tool.NestBar_Tool_Table nestBarToolTable = null,
            Data.Base.MaterialEquality.MaterialEqualityList materialEqualityList = null,
            Data.Plm.Bundle.Bundle_Table bundleTable = null,
            Data.SP_Database spDatabase = null,
            Data.Plm.Plate_Offcut.PlateOffcut_Table plateOffcutTable = null,
            Data.Plm.Neststk.Neststk_Table neststkTable = null,
            bool generateIniDpr = true,
            bool doNesterAndPathfinder = false,
            bool generateOffcutsOnly = false)
        {
            MefId = mefId;
            NestingId = nestingId;
            NestingNumber = nestingNumber;
            NestdetTable = nestdetTable;
            NestBarTable = nestBarTable;
            NestItemTable = nestItemTable;
            NestwspartTable = nestwspartTable;
            NestBarToolTable = nestBarToolTable;
            // The materialEqualityList argument is stored under the BradavanMaterialEquality
            // property.
            BradavanMaterialEquality = materialEqualityList;
            BundleTable = bundleTable;
            SpDatabase = spDatabase;
            PlateOffcutTable = plateOffcutTable;
            NeststkTable = neststkTable;
            GenerateIniDpr = generateIniDpr;
            DoNesterAndPathfinder = doNesterAndPathfinder;
            GenerateOffcutsOnly = generateOffcutsOnly;
        }
    }
}
