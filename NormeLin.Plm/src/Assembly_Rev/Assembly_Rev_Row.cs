/*
 * Assembly row type that adds the ASS_REV_DEB and ASS_REV_FIN columns as untyped objects, read and
 * written through the base row indexer. Each constructor only delegates to Assembly_Base_Row.
 */
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Job;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using Jalvavel.Fnc;
using ZalneBex.Enums;
using System.Data;

namespace NormeLin.Plm.Assembly_Rev
{
    public class Assembly_Rev_Row:Assembly.Assembly_Base_Row
    {
       public  object ASS_REV_DEB
        {
            get => this["ASS_REV_DEB"];
            set => this["ASS_REV_DEB"] = value;
        }
        public object ASS_REV_FIN
        {
            get => this["ASS_REV_FIN"];
            set => this["ASS_REV_FIN"] = value;
        }


        public Assembly_Rev_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Assembly_Rev_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Hands an existing Assembly_Row and the table to the base constructor.
        /// </summary>
        public Assembly_Rev_Row(DataTable dt, Assembly.Assembly_Row assemblyrow) : base(dt, assemblyrow)
        { 
        }



    }
}
