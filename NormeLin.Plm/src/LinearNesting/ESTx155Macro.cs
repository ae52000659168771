/*
 * Carries a macro break of type ESTx155Macro. Besides the rotated cope blocks built by
 * MacroBreakBase, it keeps the CAM shape it was built from and three numeric values D1, D2 and D3
 * as the caller gives them. The copy constructor first goes through the base copy constructor,
 * which takes over the current orientation and the per-orientation blocks. It then copies the
 * shape reference and the three values, and Copy relies on it.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn.Extensions;
using Jalvavel.Fnc;
using Jalvavel.Fnc.PartBlock;

namespace NormeLin.Plm.LinearNesting
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public class ESTx155Macro : MacroBreakBase
    {
        #region Variables
        ICamShape camShape = null;
        double d1=0;
        double d2=0;
        double d3=0;
        #endregion

        #region Types
        public ICamShape CamShape { get { return this.camShape; } }
        public double D1 { get { return this.d1; } }
        public double D2 { get { return this.d2; } }
        public double D3 { get { return this.d3; } }
        #endregion 

        #region Ctor
        /// <summary>
        /// The base constructor builds all four orientation blocks from partMacro and camShape
        /// before these fields are set. A null partMacro throws there.
        /// </summary>
        public ESTx155Macro(PartMacro partMacro, ICamShape camShape, double d1, double d2, double d3)
            : base(partMacro, camShape, BreakType.ESTx155Macro)
        {
            this.camShape = camShape;
            this.d1 = d1;
            this.d2 = d2;
            this.d3 = d3;
        }
        public ESTx155Macro(ESTx155Macro notchMacro)
            : base(notchMacro)
        {
            this.camShape = notchMacro.CamShape;
            this.d1 = notchMacro.D1;
            this.d2 = notchMacro.D2;
            this.d3 = notchMacro.D3;
        }

        public override BreakBase Copy()
        {
            return new ESTx155Macro(this);
        }
        #endregion 
        #region Functions

        #endregion

    }
}
