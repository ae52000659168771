/*
 * Builds a drill row, reading the diameter, lifetime and length from the line. The diameter and
 * length become DBNull.Value when absent.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Fnc.Tools.Drill;
using System;

namespace Jalvavel.Fnc.Tools
{
    public class FncToolFileRowDrill : FncToolFileRow
    {
        private object diameter;
        private object matlength;
        /// <summary>
        /// Returns Drill from this class no matter what typ holds. The base Type also gives Drill,
        /// because the constructor sets typ.
        /// </summary>
        public ToolType Type => ToolType.Drill;
        public object Diametro => diameter;
        public object MatLength => matlength;

        public FncToolFileRowDrill(string pLine) : base(pLine)
        {
            typ = ToolType.Drill;
            this.diameter = DoubleOrDBNull(GetTokenValue(pLine, DrillToken.Diameter));
            // A lifetime that is missing or not an integer falls back to 0.
            this.lifeTime = IntegerOrDBNull(this.GetTokenValue(pLine, DrillToken.LifeTime)) is int lLifeTime ? lLifeTime : 0;
            this.matlength = DoubleOrDBNull(this.GetTokenValue(pLine, FncToolKeyComparer.tl(3243)));
        }
    }
}
