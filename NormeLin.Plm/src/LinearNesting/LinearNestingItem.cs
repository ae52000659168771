namespace NormeLin.Plm.LinearNesting
{
    /// <summary>
    /// Names of the nesting item properties whose change LinearNestingBarAuto reacts to (PropertyDescriptor.Name of the item list's
    /// ListChanged). Quantity and Flange are the names LinearNestingItemAuto raises; nothing in the tree raises the sawing one: it is
    /// named after its property (chosen).
    /// </summary>
    public static class LinearNestingItem
    {
        public const string IgNameQuantity = "Quantity";
        public const string IgNameMachiningSawing = "MachiningSawing";
        public const string IgNameFlange = "Flange";
    }
}
