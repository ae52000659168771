/*
 * Builds a punching row, reading interasse, A, B, height, diameter and the LenTampone value as
 * doubles. Each one is left as DBNull.Value when its token is missing or its text is not a number.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Fnc.Tools
{
    public class FncToolFileRowPunch : FncToolFileRow
    {
        private object interasse;
        private object a;
        private object b;
        private object h;
        private object diameter;
        private object lenugello;

        public object Interasse => interasse;
        public object A => a;
        public object B => b;
        public object H => h;
        public object Diameter => diameter;
        /// <summary>
        /// Returns the value read with the Punching.LenTampone token, held in the field lenugello.
        /// </summary>
        public object LenTampone => lenugello;

        /// <summary>
        /// Each field comes from the first match of its token anywhere in the line.
        /// </summary>
        public FncToolFileRowPunch(string pLine) : base(pLine)
        {
            interasse = DoubleOrDBNull(this.GetTokenValue(pLine, Punching.Interasse));
            a = DoubleOrDBNull(this.GetTokenValue(pLine, Punching.A));
            b = DoubleOrDBNull(this.GetTokenValue(pLine, Punching.B));
            h = DoubleOrDBNull(this.GetTokenValue(pLine, Punching.Height));
            diameter = DoubleOrDBNull(this.GetTokenValue(pLine, Punching.Diameter));
            lenugello = DoubleOrDBNull(this.GetTokenValue(pLine, Punching.LenTampone));
        }
    }
}
