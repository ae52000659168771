/*
 * Describes the PALLET_PARTSTACK table to the base Table type and hands its saving to
 * Pallet_PartsStack_Factory. The nested Description class repeats the table and field names as
 * constants so callers need not write the strings themselves.
 */
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ZalneBex.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Pallet_PartsStack
{
    public class Pallet_PartsStack_Table : Table<Pallet_PartsStack_Row>
    {
        public Pallet_PartsStack_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Pallet_PartsStack_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "PALLET_PARTSTACK";
            sChampId = "";
            // The key is made of PAN_ID and PAP_ORD together, not of either column alone.
            base.CreateKey("PAN_ID", "PAP_ORD");
            base.CreateColumn("PAN_ID", "PAP_GUID", "PAP_ORD", "PAP_QTY");
            base.CreateStandardColumn("USR_IDC", "USR_IDM", "DATC", "DATM");
        }

        protected override void GoFactorySave()
        {
            // The base class calls this when the table is saved, and the factory receives this
            // whole table.
            Pallet_PartsStack_Factory.Save(this);
        }

        public static class Description
        {
            /// <summary>
            /// This is the same string as nomTable in SetDescription, so the two must be changed
            /// together.
            /// </summary>
            public const string Name = "PALLET_PARTSTACK";

            public static class Fields
            {
                public const string PAN_ID = "PAN_ID";
                public const string PAP_ORD = "PAP_ORD";
                public const string PAP_GUID = "PAP_GUID";
                public const string PAP_QTY = "PAP_QTY";
                public const string PAP_POSITION = "PAP_POSITION";
                public const string ITM_ID = "ITM_ID";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }
        }
    }
}
