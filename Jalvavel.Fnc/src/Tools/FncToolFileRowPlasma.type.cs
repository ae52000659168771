/*
 * Builds a plasma row from a TOOL_ROW line, reading each PlasmaToken value from its first
 * occurrence in the line. The hole type and lifetime are integers that fall back to 0. The angle,
 * density, EspDxp, EspSx, length, gap and side values are doubles or DBNull.Value.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Fnc.Tools
{
    public class FncToolFileRowPlasma : FncToolFileRow
    {
        private int tipo;
        private object angcut;
        private object densita;
        private object espdxp;
        private object espsx;
        private object lenugello;
        private object corno;
        private object lato;
        /// <summary>
        /// Hole type number, distinct from the ToolType returned by Type.
        /// </summary>
        public int type => tipo;
        public object AngCut => angcut;
        public object Densita => densita;
        public object EspDxp => espdxp;
        public object EspSx => espsx;
        public object LenUgello => lenugello;

        public object GapCorno => corno;

        public object Lato => lato;

        public FncToolFileRowPlasma(string pLine) : base(pLine)
        {
            typ = ToolType.Plasma;
            //lo sapevi che c'è anche il tipo foro nella riga????
            this.tipo = this.IntegerOrDBNull(this.GetTokenValue(pLine, PlasmaToken.TypeHole)) is int lTipo ? lTipo : 0;
            // Unlike the oxy row, the angle here is searched from the start of the line, so a
            // match anywhere counts.
            this.angcut = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.AngCut));
            this.densita = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.Density));
            this.espdxp = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.EspDxP));
            this.espsx = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.EspSx));
            this.lenugello = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.Length));
            this.corno = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.GapCorno));
            this.lato = this.DoubleOrDBNull(GetTokenValue(pLine, PlasmaToken.Side));
            // A missing or non-integer lifetime gives 0 rather than DBNull.
            this.lifeTime = this.IntegerOrDBNull(GetTokenValue(pLine, PlasmaToken.LifeTime)) is int lLifeTime ? lLifeTime : 0;
        }
    }
}
