using ValvoNia.Base.Extensions;
using System;
using System.Diagnostics;

using System.Data;

namespace NormeLin.Plm.NestDorrevikRab
{
    [DebuggerDisplay("RAB_ID={this.RAB_ID}, NST_ID={this.NST_ID}, RAB_ORD={this.RAB_ORD}")]
    public class NestDorrevikRab_Row : NestDorrevikRab_Base_Row
    {
        #region RAB_ORD
        public override object RAB_ORD
        {
            get { return base["RAB_ORD"]; }
            set {
                // Zero is rejected because it has no sign and would break the ordering scheme
                // below.
                if (value.ToInt32() == 0) throw new ArgumentOutOfRangeException();
                //RAB_ORD positif => poteau de section rectangulaire/carré/cylindrique => RAB_ORD=RAB_ORD*-1
                //                    Si un mef possède deux poteaux de section différentes, on doit avoir des RAB_ORD différents
                //                    on s'assure que les postaux de section cylindrique soit toujour considérée en premier
                //RAB_ORD négatif => autre type de section => RAB_ORD=value
                if (value.ToInt32() > 0)
                {
                    //opération suivante ne doit pas porter atteinte aux équilibres des barres, elle sert uniquement 
                    // à mettre les poteaux au début de la liste
                    base["RAB_ORD"] = value.ToInt32() * -1;
                }
                else
                {
                    base["RAB_ORD"] = value.ToInt32();
                }
            }
        }
        #endregion

        /// <summary>
        /// N° de révision
        /// </summary>
        public object RAB_REV
        {
            get { return base["RAB_REV"]; }
            set { base["RAB_REV"] = value; }
        }

        public NestDorrevikRab_Row(DataRow dtRow): base(dtRow)
        {

        }

		public NestDorrevikRab_Row(DataTable dt): base (dt)
		{

		}

        public override void SetDefaultValue()
        {
            // New rows start at revision 0, so the first save with revision management on gives
            // them a history row against the parent's revision.
            RAB_REV = 0;
        }



    }
}
