/*
 * Wraps one row of NestBar_Pb_Grugeage, exposing each column as an untyped object property that
 * reads and writes the underlying row by column name. Callers convert values themselves, and
 * SetDefaultValue assigns nothing for new rows.
 */
using System.Data;

namespace NormeLin.Plm.NestBar_Pb_Grugeage
{
    //************************************************
    public class NestBar_Pb_Grugeage_Row : Row
    //************************************************
	{
		//************************************************
		public object BAR_ID
		//************************************************
		{
			get
			{
				// Bar owning the problem; the nest query in the factory selects on this column.
				return this["BAR_ID"];
			}
			set
			{
				this["BAR_ID"] = value;
			}
		}


		//************************************************
		public object BPG_ORD
		//************************************************
		{
			get
			{
				// Sort key used by the factory queries to return problems in sequence.
				return this["BPG_ORD"];
			}
			set
			{
				this["BPG_ORD"] = value;
			}
		}

        //************************************************
        public object PCE_ID
        //************************************************
        {
			get
			{
				// Piece concerned; the factory's mef_id query matches it against
				// PIECE_Det.pce_idsui.
				return this["PCE_ID"];
			}
			set
			{
				this["PCE_ID"] = value;
			}
		}

        //************************************************
        public object BPG_TYP
        //************************************************
        {
			get
			{
				return this["BPG_TYP"];
			}
			set
			{
				// Stored as given; no type or range check is made here.
				this["BPG_TYP"] = value;
			}
		}

        //************************************************
        public object BPG_MESS
        //************************************************
        {
			get
			{
				return this["BPG_MESS"];
			}
			set
			{
				this["BPG_MESS"] = value;
			}
		}

        //************************************************
        public object BPG_DAT
        //************************************************
        {
			get
			{
				return this["BPG_DAT"];
			}
			set
			{
				this["BPG_DAT"] = value;
			}
		}

        //************************************************
        public object USR_ID
        //************************************************
        {
			get
			{
				return this["USR_ID"];
			}
			set
			{
				this["USR_ID"] = value;
			}
		}


        //************************************************
        public NestBar_Pb_Grugeage_Row(DataRow dtRow) : base(dtRow)
        //************************************************
        {
        }

        //************************************************
        public NestBar_Pb_Grugeage_Row(DataTable dt) : base(dt)
        //************************************************
        {
        }


        //************************************************
        public override void SetDefaultValue()
        //************************************************
        {
        }
    }
}
