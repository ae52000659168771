/*
 * Loads the regroup, values and filter tables of one gadget id, each through its own factory's
 * GetAllWithDef call, and holds them together for read access.
 */
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;

namespace ElnoRa.Data.Alridex.Dashboard
{
    public class GadgetData: IGadgetData
    {
        public GadgetFilter_Table GadgetFilterTable { get; private set; }
        public GadgetRegroup_Table GadgetRegroupTable { get; private set; }
        public GadgetValues_Table GadgetValuesTable { get; private set; }
        /// <summary>
        /// Private, so instances come only from GetById, which sets all three tables.
        /// </summary>
        private GadgetData()
        {
        }
        public static GadgetData GetById(int gadId)
        {
            var adEntity = new GadgetData();
            // The id is passed unchanged to each factory.
            adEntity.GadgetRegroupTable = GadgetRegroup_Factory.GetAllWithDef(gadId);
            adEntity.GadgetValuesTable = GadgetValues_Factory.GetAllWithDef(gadId);
            adEntity.GadgetFilterTable = GadgetFilter_Factory.GetAllWithDef(gadId);
            return adEntity;
        }
    }
}
