/*
 * Builds an oxy row. The hole type and lifetime fall back to 0 when missing, and the angle, hidro,
 * density and length are stored as doubles or DBNull.Value.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Fnc.Tools
{
    public class FncToolFileRowOxy : FncToolFileRow
    {
        private int tipo;
        private object angcut;
        private object hidro;
        private object densita;
        private object lenugello;

        /// <summary>
        /// Lowercase type exposes the hole type number, separate from the ToolType held by Type.
        /// </summary>
        public int type => tipo;
        public object AngCut => angcut;
        public object Hidro => hidro;
        public object Densita => densita;
        public object LenUgello => lenugello;

        public FncToolFileRowOxy(string pLine) : base(pLine)
        {
            typ = ToolType.Oxy;
            //lo sapevi che c'è anche il tipo foro nella riga????
            this.tipo = this.IntegerOrDBNull(this.GetTokenValue(pLine, OxyToken.TypeHole)) is int lTipo ? lTipo : 0;
            // The angle search starts at index 10, so a match in the first ten characters is
            // skipped. The line must be at least 10 characters long or the search throws.
            this.angcut = this.DoubleOrDBNull(GetTokenValueStartIndex(pLine, OxyToken.AngCut, 10));
            this.hidro = this.DoubleOrDBNull(GetTokenValue(pLine, OxyToken.Hidro));
            this.densita = this.DoubleOrDBNull(GetTokenValue(pLine, OxyToken.Density));
            this.lenugello = this.DoubleOrDBNull(GetTokenValue(pLine, OxyToken.Length));
            this.lifeTime = this.IntegerOrDBNull(this.GetTokenValue(pLine, OxyToken.LifeTime)) is int lLifeTime ? lLifeTime : 0;
        }
    }
}
