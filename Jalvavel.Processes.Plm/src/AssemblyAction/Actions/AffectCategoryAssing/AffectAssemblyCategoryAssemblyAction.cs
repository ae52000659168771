/*
 * Assigns a category to each assembly row from the profile data of that assembly's parts.
 * OnLoadData fetches the parts for the element, including the Prf_Cat column, before the base
 * class loads its data. ActionAssemblyRow then picks that assembly's parts by ASS_ID and passes
 * them, with the profile table, to SetAssemblyCategory.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using System.Collections.Generic;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions.AffectCategoryAssing
{
    public class AffectAssemblyCategoryAssemblyAction : AssemblyActionBase
    {
        private Profile_Table _profileTable;
        private Part_Table _partTable;
        /// <summary>
        /// The profile table is loaded on first use and reused for every row this instance
        /// processes.
        /// </summary>
        private Profile_Table ProfileTable => _profileTable ?? (_profileTable = Profile_Factory.GetAll());
        public AffectAssemblyCategoryAssemblyAction(IAssemblyActionContext assemblyActionForm) : base(assemblyActionForm, null)
        {
        }

        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable, string checkedElementName, object param)
        {
            // This reads _partTable, not the partTable argument, so OnLoadData must have run
            // first. The row is always reported as Processed, and the bool carries the result of
            // SetAssemblyCategory.
            var isValid = assemblyRow.SetAssemblyCategory(_partTable.Select("ASS_ID = " + assemblyRow.ASS_ID.ToInt32().ToString()), ProfileTable);
            return (ActionAssemblyRowResult.Processed, isValid);
        }

        protected override void OnLoadData(Core.Base.Enums.Level level, int elementId)
        {
            // The part table covers only the single elementId at the given level, and the only
            // extra column requested is Prf_Cat.
            _partTable = Part_Factory.GetPartInfoForAssembly(level, new HashSet<int> { elementId },
                Core.Base.Enums.PartReaderResultColumn.Prf_Cat);
            base.OnLoadData(level, elementId);
        }

        protected override string GetDescription()
        {
            return Traduction.TradWord("#ASS_AFF_PRF_CAT");
        }
    }
}
