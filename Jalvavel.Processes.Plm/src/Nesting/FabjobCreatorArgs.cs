/*
 * Carries the options and input data for one fabjob creation run: flags, the MEF name and data, a
 * user id, a list of MefEntity objects and database commands collected in DbcExecAfterLastTable.
 * The constructor sets the flag defaults, where CanCreatePlateNesting and CanCreateBeamNesting are
 * the only flags set to true. The helper methods read MefList and turn it into a list of names, a
 * list of nesting ids or a set of material names.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class FabjobCreatorArgs
    {
        #region PROPERTIES

        public bool ImportInExistingMef { get; set; }
        public string MefName { get; set; }
        public DataView MefData { get; set; }
        public List<MefEntity> MefList { get; set; }
        public int UserId { get; set; }
        public bool AutoSetNestingNumber { get; set; }
        public bool CanCreatePlateNesting { get; set; }
        public bool CanCreateBeamNesting { get; set; }
        public bool SaveWithException { get; set; }
        public bool CreateBars { get; set; }
        public bool CreateMefEntities { get; set; }
        public List<DbCommand> DbcExecAfterLastTable { get; set; }
        public bool ResolveBarProfile { get; set; }
        public bool IncreaseProjectQty { get; set; }
        public bool OptimizeShape { get; set; }
        public bool IsPniDDXImport { get; set; }
        #endregion

        public FabjobCreatorArgs()
        {
            // The command list is created here, so callers can add to it without a null check;
            // MefList is not set and starts as null, which every helper method checks.
            DbcExecAfterLastTable = new List<DbCommand>();

            ImportInExistingMef = false;
            CanCreatePlateNesting = true;
            CanCreateBeamNesting = true;
            AutoSetNestingNumber = false;
            CreateMefEntities = false;
            IncreaseProjectQty = false;
            OptimizeShape = false;

            CreateBars = false;
            SaveWithException = false;
            IsPniDDXImport = false;
        }

        #region METHODS

        public List<string> GetListOfMefName()
        {
            // A null or empty MefList gives null rather than an empty list, so callers must check
            // for null; GetAllMaterialsUsed behaves differently.
            if (MefList == null || MefList.Count == 0)
                return null;

            List<string> strings = new List<string>();
            foreach (var me in MefList)
            {
                // Adds one entry per entity in list order and keeps duplicate names.
                strings.Add(me.Name);
            }

            return strings;
        }

        public List<int> GetListOfNestingId()
        {
            if (MefList == null || MefList.Count == 0)
                return null;

            List<int> ints = new List<int>();
            foreach (var me in MefList)
            {
                // Ids come in the same order as the names from GetListOfMefName, so the two lists
                // line up by index.
                ints.Add(me.NestingId);
            }

            return ints;
        }

        public HashSet<string> GetAllMaterialsUsed()
        {
            // The HashSet drops repeated names; for example, bars using A and B plus stock bars
            // using A give {A, B}.
            HashSet<string> materials = new HashSet<string>();

            // Unlike the other helpers, this returns an empty set instead of null when there are
            // no entities.
            if(MefList == null)
                return materials;

            foreach (var me in MefList)
            {
                // Bars and StockBars are checked on their own, and either may be null on an
                // entity.
                if (me.Bars != null)
                {
                    foreach (var bar in me.Bars)
                    {
                        materials.Add(bar.MaterialName);
                    }
                }

                if (me.StockBars != null)
                {
                    foreach (var bar in me.StockBars)
                    {
                        materials.Add(bar.MaterialName);
                    }
                }
            }

            return materials;
        }

        #endregion
    }
}
