/*
 * Exposes four row entries as object properties over the base Row indexer, each naming its entry
 * through a StringTable id. SetDefaultValue gives WSG_USI a starting value of 1.
 */
#region Using Directives

using NormeLin.Base;

#endregion


namespace NormeLin.Plm.WsPathGrp
{
    public partial class WsPathGrp_Row : Row
    {
        #region Setters and Getters

        public object GRP_ID
        {
            get { return this[StringTable.Get(180499)]; }
            set
            {
                this[StringTable.Get(180458)] = value;
            }
        }
        public object WSP_ID
        {
            get { return this[StringTable.Get(180449)]; }
            set
            {
                this[StringTable.Get(180472)] = value;
            }
        }
        public object WSG_ORD
        {
            get { return this[StringTable.Get(180479)]; }
            set
            {
                this[StringTable.Get(180471)] = value;
            }
        }
        public object WSG_USI
        {
            get { return this[StringTable.Get(180431)]; }
            set
            {
                this[StringTable.Get(180423)] = value;
            }
        }
        #endregion

        #region Contructeurs

        public WsPathGrp_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public WsPathGrp_Row(System.Data.DataTable dt) : base(dt) { }

        #endregion

        /// <summary>
        /// Only WSG_USI gets a value here; GRP_ID, WSP_ID and WSG_ORD keep what the base row holds
        /// until they are set.
        /// </summary>
        public override void SetDefaultValue()
        {
            WSG_USI = 1;
        }
    }
}
