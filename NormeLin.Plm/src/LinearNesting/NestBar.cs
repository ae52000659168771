/*
 * Describes what sits at each position along a nested linear bar: every entry has a linear
 * location, and subclasses separate placed parts, breaks between parts, and remaining lengths that
 * may be marked as scrap. An extension method gives a part's haunch macro only when its haunch is
 * enabled.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using System;

namespace NormeLin.Plm.LinearNesting
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public static class LinearNestingItemExtension
    {
        /// <summary>
        /// Returns null unless HaunchEnable equals true, so callers can test the result instead of
        /// checking the flag separately.
        /// </summary>
        public static PartMacro UsableMacroHaunch(this ILinearNestingItem item)
        {
            if (item.HaunchEnable == true)
                return item.MacroHaunch;
            return null;
        }
    }
    public abstract class LinearNestedBaseItem : ICloneable
    {
        public double LinearLocation { get; internal set; }
        public LinearNestedBaseItem(double linearLocation)
        {
            this.LinearLocation = linearLocation;
        }
        /// <summary>
        /// MemberwiseClone is a shallow copy, so a cloned LinearNestedItem still refers to the same
        /// ILinearNestingItem instance as the original.
        /// </summary>
        public virtual object Clone() => MemberwiseClone();
    }
    public abstract class LinearNestedBreakItem : LinearNestedBaseItem
    {
        /// <summary>
        /// Fixed by each concrete subclass's constructor, so the break type always matches the
        /// class.
        /// </summary>
        public LinearNestedBreakType Type { get; private set; }
        public LinearNestedBreakItem(double linearLocation, LinearNestedBreakType type) : base(linearLocation)
        {
            this.Type = type;
        }
    }
    public class LinearNestedInterPartItem : LinearNestedBreakItem
    {
        public LinearNestedInterPartItem(double linearLocation) : base(linearLocation, LinearNestedBreakType.InterPart)
        {
        }
    }

    public class LinearNestedItem : LinearNestedBaseItem
    {
        public ILinearNestingItem Item { get; private set; }
        public double DeltaLocationX { get; set; }
        public bool NestNotch { get;  set; }

        public LinearNestedItem(double linearLocation, ILinearNestingItem item, bool nestNotch=false) : base(linearLocation)
        {
            this.Item = item;
            this.NestNotch = nestNotch;
        }
        /// <summary>
        /// Chains to the first constructor with nestNotch false, then sets both DeltaLocationX and
        /// the caller's NestNotch value; the other constructor leaves DeltaLocationX at 0.
        /// </summary>
        public LinearNestedItem(double linearLocation, ILinearNestingItem item, double deltaLocationX, bool nestNotch = false) : this(linearLocation, item,false)
        {
            this.DeltaLocationX = deltaLocationX;
            this.NestNotch = nestNotch;
        }
    }
    public class LinearNestedRemainItem : LinearNestedBreakItem
    {
        /// <summary>
        /// Only code in the same assembly can change the scrap flag after construction.
        /// </summary>
        public bool IsScrap { get; internal set; }
        public LinearNestedRemainItem(double linearLocation, bool isScrap) : base(linearLocation, LinearNestedBreakType.Remain)
        {
            this.IsScrap = isScrap;
        }
    }
}
