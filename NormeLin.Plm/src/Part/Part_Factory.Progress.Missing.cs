namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Another version's overload with a progress flag (082's ReplaceMaterialProcess loads its parts in batches with
        /// progress: false): the parts of the ids, as the array overload reads them; this version shows no progress here.
        /// </summary>
        public static Part_Table GetByIdList(int[] pceIds, bool progress)
        {
            return GetByIdList(pceIds);
        }
    }
}
