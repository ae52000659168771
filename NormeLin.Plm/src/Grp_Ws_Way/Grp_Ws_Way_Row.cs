/*
 * Exposes six columns of a Row as untyped object properties; each getter and each setter finds its
 * column through its own lm.iwe call, and SetDefaultValue sets only GWW_OBL, to 0, leaving the
 * other columns as they are.
 */
using System.Data;

namespace NormeLin.Plm.Grp_Ws_Way
{
	public partial class Grp_Ws_Way_Row : Row
	{
		public object GRP_ID
		{
			get { return this[lm.iwe(392554)]; }
			set { this[lm.iwe(365800)] = value; }
		}
		public object GWW_WAY
		{
			get { return this[lm.iwe(365759)]; }
			set { this[lm.iwe(365751)] = value; }
		}
		public object GWW_LEVEL
		{
			get { return this[lm.iwe(365711)]; }
			set { this[lm.iwe(365721)]= value; }
		}
		public object WS_ID
		{
			get { return this[lm.iwe(365639)]; }
			set { this[lm.iwe(365661)] = value; }
		}
		public object GWW_OBL
		{
			get { return this[lm.iwe(365651)]; }
			set { this[lm.iwe(365602)] = value; }
		}
		public object GWW_USI
		{
			get { return this[lm.iwe(365617)]; }
			set { this[lm.iwe(365577)] = value; }
		}

		public Grp_Ws_Way_Row(DataRow dtRow):base(dtRow)
		{
		
		}

		public Grp_Ws_Way_Row(DataTable dt):base(dt)
		{
		
		}

		public override void SetDefaultValue()
		{
			GWW_OBL= 0;
		}
	}
}
