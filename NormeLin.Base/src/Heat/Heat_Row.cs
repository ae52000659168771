/*
 * Typed row over the Heat columns. Each property reads and writes the base Row indexer with a
 * column key and passes values as System.Object, so callers must cast and handle whatever the cell
 * holds. Both constructors only forward to Row, and SetDefaultValue is empty, so this class gives
 * new rows no default values of its own.
 */
using System.Data;
using NormeLin;
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;

namespace NormeLin.Base.Heat
{
    public class Heat_Row : Row
    {
        //3) Déclaration des accès en lecture/écriture aux champs des lignes
        #region champs des lignes
        public System.Object HEA_ID
        {
            get
            {
                return this[global::ed.azm(419373)];
            }
            set
            {
                this[global::ed.azm(419204)] = value;
            }
        }

        public System.Object TRK_ID
        {
            get
            {
                return this[global::ed.azm(419215)];
            }
            set
            {
                this[global::ed.azm(419222)] = value;
            }
        }

        public System.Object HEA_NUMBER
        {
            get
            {
                return this[global::ed.azm(418325)];
            }
            set
            {
                this[global::ed.azm(418800)] = value;
            }
        }

        public System.Object HEA_CTRL_NUMBER
        {
            get
            {
                return this[global::ed.azm(418767)];
            }
            set
            {
                this[global::ed.azm(418783)] = value;
            }
        }
        #endregion

        //4) Constructeurs
        #region Constructeurs
        public Heat_Row(DataRow dtRow) : base(dtRow) { }
        public Heat_Row(DataTable dt) : base(dt) { }
        #endregion

        public override void SetDefaultValue()
        {
        }
    }
}
