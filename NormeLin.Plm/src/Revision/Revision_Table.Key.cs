namespace NormeLin.Plm.Revision
{
    public partial class Revision_Table
    {
        /// <summary>The columns of the revision table; callers take each name through ToString().</summary>
        public enum Key
        {
            COM_ID,
            REV_NUM,
            REV_DAT,
            REV_DES,
            REV_WGH,
            REV_SUR,
            CRE_DAT,
            CRE_USI
        }
    }
}
