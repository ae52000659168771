/*
 * Defines the abstract base for a break on a part in linear nesting. Each instance carries a
 * BreakType that is fixed at construction. Subclasses supply Copy, which the ICloneable
 * implementation forwards to. The static CanNest dispatches on that type to the matching
 * subclass's CanNest, so two breaks nest only when their types match and the subclass rule agrees.
 */
using System;

namespace NormeLin.Plm.LinearNesting
{
    public abstract class BreakBase : ICloneable
    {
        /// <summary>
        /// Set only by the constructor and exposed without a setter, so a break's type never
        /// changes after it is built.
        /// </summary>
        BreakType notchType = BreakType.NotchTool;

        public BreakType BreakType { get { return this.notchType; } }

        public BreakBase(BreakType notchType)
        {
            this.notchType = notchType;
        }
        public abstract BreakBase Copy();

        /// <summary>
        /// Zero unless a subclass overrides it, as NotchValue does with its stored gap.
        /// </summary>
        public virtual double EdgeGap { get { return 0; } }
        public virtual bool IsInitialFinal() { return false; }

        object ICloneable.Clone() { return this.Copy(); }

        /// <summary>
        /// Throws ArgumentNullException on either null argument. Types other than NotchTool,
        /// NotchValue and NotchMacro fall through to false, so two SawingMacro or two ESTx155Macro
        /// breaks never nest here. The casts rely on each subclass passing its own BreakType to the
        /// base constructor.
        /// </summary>
        public static bool CanNest(BreakBase notch1, BreakBase notch2)
        {
            if (notch1 == null)
                throw new ArgumentNullException("notch1");
            if (notch2 == null)
                throw new ArgumentNullException("notch2");
            if (notch1.notchType != notch2.notchType)
                return false;
            else
            {
                switch (notch1.notchType)
                {
                    case BreakType.NotchTool:
                        return NotchTool.CanNest((NotchTool)notch1, (NotchTool)notch2);
                    case BreakType.NotchValue:
                        return NotchValue.CanNest((NotchValue)notch1, (NotchValue)notch2);
                    case BreakType.NotchMacro:
                        return MacroBreakBase.CanNest((NotchMacro)notch1, (NotchMacro)notch2);
                }
            }
            return false;
        }
    }
}
