/*
 * Represents a macro break of type NotchMacro, the only macro type that BreakBase.CanNest hands to
 * MacroBreakBase.CanNest. It adds a useMinDist flag, which is fixed at construction. The copy
 * constructor carries the flag over after the base copy constructor has taken over the orientation
 * and rotated blocks.
 */
namespace NormeLin.Plm.LinearNesting
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cn.Extensions;
    using Jalvavel.Fnc;
    using Jalvavel.Fnc.PartBlock;

    public class NotchMacro: MacroBreakBase
    {
        #region Variables
        bool useMinDist = false;
        #endregion
        #region Types
        public bool UseMinDist { get { return this.useMinDist; } }
        #endregion
        #region Ctor
        public NotchMacro(PartMacro partMacro, bool useMinDist, ValvoNia.Cad.Cam.Interfaces.ICamShape camShape)
            : base(partMacro, camShape, BreakType.NotchMacro)
        {
            this.useMinDist = useMinDist;
        }
        public NotchMacro(NotchMacro notchMacro): base(notchMacro)
        {
            this.useMinDist = notchMacro.useMinDist;
        }

        public override BreakBase Copy()
        {
            return new NotchMacro(this);
        }
        #endregion 
        #region Functions

        #endregion

    }
}
