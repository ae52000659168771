/*
 * Holds eight settable integer identifier properties with no logic; the class is partial, so other
 * declarations may add members.
 */
namespace Jalvavel.Forms.Plm.Ship.Search
{
    public partial class PackagingSearchResultArgs
    {
        /// <summary>
        /// Each ID defaults to zero, so an unset ID looks the same as one assigned zero.
        /// </summary>
        public int COM_ID { get; set; }
        public int DWG_ID { get; set; }
        public int ASS_ID { get; set; }
        public int PCE_ID { get; set; }
        public int LMF_ID { get; set; }
        public int PKG_ID { get; set; }
        public int SHP_ID { get; set; }
        public int CAR_ID { get; set; }
    }
}
