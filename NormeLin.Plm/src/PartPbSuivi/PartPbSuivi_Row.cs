/*
 * Exposes one PartPbSuivi row's columns as untyped properties and lets Validate mark it checked
 * once, stamping the current user and time.
 */
using System;
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Plm.PartPbSuivi
{
	public class PartPbSuivi_Row: Row
	{

		public object PCE_ID
		{
			get { return(this[PartPbSuivi_Table.KEY_PCE_ID]); }
			set { this[PartPbSuivi_Table.KEY_PCE_ID]=value; }
		}

		public object PBS_TYP
		{
			get { return(this[PartPbSuivi_Table.KEY_PBS_TYP]); }
			set { this[PartPbSuivi_Table.KEY_PBS_TYP]=value; }
		}

		public object PBS_CTRL
		{
			get { return(this[PartPbSuivi_Table.KEY_PBS_CTRL]); }
			set { this[PartPbSuivi_Table.KEY_PBS_CTRL]=value; }
		}

		public object PBS_DAT
		{
			get { return(this[PartPbSuivi_Table.KEY_PBS_DAT]); }
			set { this[PartPbSuivi_Table.KEY_PBS_DAT]=value; }
		}

		public object USR_ID
		{
			get { return(this[PartPbSuivi_Table.KEY_USR_ID]); }
			set { this[PartPbSuivi_Table.KEY_USR_ID]=value; }
		}

		/// <summary>
		/// The name column may be absent from the loaded table: reading then gives DBNull and
		/// writing is silently ignored.
		/// </summary>
		public object USR_NAM
		{
			get { return (ContainProperty(PartPbSuivi_Table.KEY_USR_NAM)? this[PartPbSuivi_Table.KEY_USR_NAM]:DBNull.Value); }
			set { if (ContainProperty(PartPbSuivi_Table.KEY_USR_NAM)) this[PartPbSuivi_Table.KEY_USR_NAM]=value; }
		}

		public PartPbSuivi_Row(DataRow dtRow):base(dtRow)
		{
		}

		public PartPbSuivi_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// PBS_CTRL 0 is the state Validate looks for.
		/// </summary>
		public override void SetDefaultValue()
		{
			PBS_TYP=0;		// défaut
			PBS_CTRL=0;	// défaut
		}

		public void Validate()
		{
            // Comparing the text accepts 0 stored as any numeric type or as a string; after the
            // first call PBS_CTRL is 1, so later calls leave user and date untouched.
            if (PBS_CTRL.ToString() == "0")
            {
                PBS_CTRL = 1;

                USR_ID = CurrentUser.ID;
                USR_NAM = CurrentUser.Name;
                PBS_DAT = DateTime.Now;
            }
        }
	}
}
