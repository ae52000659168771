/*
 * Describes the TRACKING table to the Table base class: it names the table, sets TRK_ID as the
 * identifier column, adds thirteen data columns and the standard columns, and hands saving to
 * Tracking_Factory. The nested Description constants give callers and SetDescription one shared
 * spelling of each name. One constructor wraps an SP_DataTable that has already been loaded, and
 * the other starts from the base class's parameterless state.
 */
using System.Data.Common;

namespace NormeLin.Base.Tracking
{
    public class Tracking_Table : Table<Tracking_Row>
    {
        /// <summary>
        /// Descriptions des tables et colonnes
        /// </summary>
        public static class Description
        {
            /// <summary>
            /// TABLE NAME
            /// </summary>
            public const string Name = "TRACKING";

            /// <summary>
            /// Fourteen column names. SetDescription sends TRK_ID to CreateKey and the other
            /// thirteen to CreateColumn, so a new column needs both a constant here and an entry in
            /// that call.
            /// </summary>
            public static class Fields
            {
                public const string TRK_ID = "TRK_ID";
                public const string TRK_NAM = "TRK_NAM";
                public const string CPY_ID = "CPY_ID";
                public const string CRT_ID = "CRT_ID";
                public const string STA_ID = "STA_ID";
                public const string DLD_ID = "DLD_ID";
                public const string TRK_QTY = "TRK_QTY";
                public const string TRK_LENGTH = "TRK_LENGTH";
                public const string TRK_WIDTH = "TRK_WIDTH";
                public const string TRK_WEIGHT = "TRK_WEIGHT";
                public const string TRK_STATUS = "TRK_STATUS";
                public const string TRK_CMT = "TRK_CMT";
                public const string TRK_PRICE = "TRK_PRICE";
                public const string TRK_ROL_NUM = "TRK_ROL_NUM";
            }
        }

        public Tracking_Table(SP_DataTable dt) : base(dt) { }
        public Tracking_Table() : base() { }

        /// <summary>
        /// Sets nomTable and sChampId before creating any column, so both are in place when
        /// CreateColumn, CreateKey and CreateAllStandardColumn run.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Tracking_Table.Description.Name;

            //les store procedures doivent être conforme à la table ou comportés ce qu'il faut ( HEATS_TEXT par exemple comme dans un select story classique )
            sChampId = Tracking_Table.Description.Fields.TRK_ID;
            base.CreateColumn(
                Tracking_Table.Description.Fields.TRK_NAM,
                Tracking_Table.Description.Fields.CPY_ID,
                Tracking_Table.Description.Fields.CRT_ID,
                Tracking_Table.Description.Fields.STA_ID,
                Tracking_Table.Description.Fields.DLD_ID,
                Tracking_Table.Description.Fields.TRK_QTY,
                Tracking_Table.Description.Fields.TRK_LENGTH,
                Tracking_Table.Description.Fields.TRK_WIDTH,
                Tracking_Table.Description.Fields.TRK_WEIGHT,
                Tracking_Table.Description.Fields.TRK_STATUS,
                Tracking_Table.Description.Fields.TRK_CMT,
                Tracking_Table.Description.Fields.TRK_PRICE,
                Tracking_Table.Description.Fields.TRK_ROL_NUM);
            base.CreateKey(Tracking_Table.Description.Fields.TRK_ID);
            base.CreateAllStandardColumn();
        }

        /// <summary>
        /// Delegates the save of the whole table to Tracking_Factory.Save, passing this instance.
        /// </summary>
        protected override void GoFactorySave()
        {
            Tracking_Factory.Save(this);
        }
    }



}
