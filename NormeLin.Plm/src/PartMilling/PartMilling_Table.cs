/*
 * Describes the PART_MILLING table layout: six milling data columns, a key made of PCE_ID and
 * PBT_ORD, and four standard synchronisation columns. Saving goes through GoFactorySave, which
 * hands the whole table to PartMilling_Factory.Save. That method uses the adapter stored by the
 * factory's most recent load.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System.Data.SqlClient;
using ValvoNia.Cad.Cam3D;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;

namespace NormeLin.Plm.PartMilling 
{
    public partial class PartMilling_Table : Table<PartMilling_Row>
    {
        #region CONSTANTES

        public const string Name = "PART_MILLING";

        #endregion

        #region CONSTRUCTEURS

        public PartMilling_Table(SP_DataTable dt) : 
                base(dt) {
        }
        public PartMilling_Table() : base() { }
        #endregion

        #region METHODES ABSTRAITES IMPLEMENTEES 

        protected override void SetDescription() {
            this.nomTable = "PART_MILLING";
            this.CreateColumn(new string[] {
                        "MIL_TYPE",
                        "MIL_GEO",
                        "MIL_PLANE",
                        "MIL_DEPTH",
                        "MIL_OFFSET",
                        "MIL_STATUS"});
            // PCE_ID and PBT_ORD appear only in the key list, not in the CreateColumn list above.
            this.CreateKey(new string[] {
                        "PCE_ID",
                        "PBT_ORD"});
            this.CreateStandardColumn(new string[] {
                        "NMB_ID_RMT",
                        "NMB_ID_LCL",
                        "NMB_SYNC_STATUS",
                        "NMB_SYNC_SESSION"});
        }

        #endregion

        /// <summary>
        /// The factory saves with its single shared adapter, so the table must come from a factory
        /// load method for that adapter to match it.
        /// </summary>
        protected override void GoFactorySave()
        {
            PartMilling_Factory.Save(this);
        }
    }
}
