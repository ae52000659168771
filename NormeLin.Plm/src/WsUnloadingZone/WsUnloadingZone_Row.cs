/*
 * Wraps one data row of the unloading zone table, with one property per column that reads and
 * writes the column by name as an object. A row built from an existing DataRow keeps its values,
 * while a row built from a DataTable gets its defaults from SetDefaultValue.
 */
using Core = ValvoNia;
using System;
using System.Data;

namespace NormeLin.Plm.WsUnloadingZone
{
    public class WsUnloadingZone_Row : Row
    {
        public object WUZ_ID
        {
            get { return this["WUZ_ID"]; }
            set { this["WUZ_ID"] = value; }
        }

        public object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }

        public object WUZ_NAM
        {
            get { return this["WUZ_NAM"]; }
            set { this["WUZ_NAM"] = value; }
        }

        public object WUZ_LEN_MINI
        {
            get { return this["WUZ_LEN_MINI"]; }
            set { this["WUZ_LEN_MINI"] = value; }
        }

        public object WUZ_LEN_MAX
        {
            get { return this["WUZ_LEN_MAX"]; }
            set { this["WUZ_LEN_MAX"] = value; }
        }

        public WsUnloadingZone_Row(DataRow dtRow) : base(dtRow)
        {}

        public WsUnloadingZone_Row(DataTable dt) : base(dt)
        {
            SetDefaultValue();
        }


        public override void SetDefaultValue()
        {
            // WUZ_ID is not set here. The creator and modifier columns both take the current
            // user's ID, and the date columns are left alone.
            this["WS_ID"] = default(int);
            this["WUZ_NAM"] = String.Empty;
            this["WUZ_LEN_MINI"] = 0;
            this["WUZ_LEN_MAX"] = 0;

            this["WUZ_CREUSR"] = Core.Base.CurrentUser.ID;
            this["WUZ_MODUSR"] = Core.Base.CurrentUser.ID;
        }

    }
}
