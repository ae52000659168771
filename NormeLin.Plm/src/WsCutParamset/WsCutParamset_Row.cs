using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.WsCutParamset
{
    
	/// <summary>
	/// Shows WS_ID, MAT_ID and WSC_TYP in the debugger's value column.
	/// </summary>
	[DebuggerDisplay("WS_ID={this.WS_ID}, MAT_ID={this.MAT_ID}, WSC_TYP={this.WSC_TYP}")]
    public class WsCutParamset_Row : Row
	{

		public object WSC_ID
		{
			get { return base["WSC_ID"];}
			set { base["WSC_ID"] = value;}
		}
		
		public object WS_ID
		{
			get { return base["WS_ID"];}
			set { base["WS_ID"] = value;}
		}
		
		public object MAT_ID
		{
			get { return base["MAT_ID"];}
			set { base["MAT_ID"] = value;}
		}
		
		public object WSC_TYP
		{
			get
			{
				return base["WSC_TYP"];
			}

			set
			{
				base["WSC_TYP"] = value;
			}
		}
		
		
		public object WSC_E_MIN
		{
			get { return base["WSC_E_MIN"];}
			set { base["WSC_E_MIN"] = value;}
		}
		
		public object WSC_E_MAX
		{
			get { return base["WSC_E_MAX"];}
			set { base["WSC_E_MAX"] = value;}
		}
		
		public object WSC_KERF
		{
			get { return base["WSC_KERF"];}
			set { base["WSC_KERF"] = value;}
		}

		public object WSC_VIT
		{
			get { return base["WSC_VIT"];}
			set { base["WSC_VIT"] = value;}
		}

		public object WSC_AMO
		{
			get { return base["WSC_AMO"];}
			set { base["WSC_AMO"] = value;}
		}
		
		public object WSC_AMP
		{
			get { return base["WSC_AMP"];}
			set { base["WSC_AMP"] = value;}
		}

		public object MAT_TYP_ID
		{
			get { return base["MAT_TYP_ID"];}
			set { base["MAT_TYP_ID"] = value;}
		}

		public object WSC_FORWARD_SPEED
		{
			get { return base["WSC_FORWARD_SPEED"];}
			set { base["WSC_FORWARD_SPEED"] = value;}
		}


        public WsCutParamset_Row(System.Data.DataRow dtRow): base(dtRow)
        {
				
        }
        
        public WsCutParamset_Row(System.Data.DataTable dt): base(dt)
        {
            this.SetDefaultValue();
        }
        
        /// <summary>
        /// Called only from the DataTable constructor, so rows loaded from the database keep their
        /// stored values, and USR_ID takes the ID of the user who is current when the row is
        /// created.
        /// </summary>
        public override void SetDefaultValue()
        {
        	this["WSC_VIZ"] = 0;
			this["WSC_NBR_JMP"] = 2;
			this["WSC_AMOA"] = System.DBNull.Value;
			this["USR_ID"] = CurrentUser.ID;
			this["USR_ID"] = CurrentUser.ID;
        }
	}
}
