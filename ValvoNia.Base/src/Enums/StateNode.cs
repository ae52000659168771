namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Same is the zero default and means the node is unchanged.
    /// </summary>
    public enum StateNode
    {
        Same = 0,
        Update = 1,
        Add = 2,
        Delete = 3,
        ChildrenUpdate = 4,
        // Members of another version that 111's SpCompareNode and 112's compare screens name;
        // the values are chosen.
        NotDefined = 5,
        Synchronized = 6,
        ToTest = 7,
        Different = 8,
        Incomplete = 9,
        StateNothing = 10,
        StateAdd = 11,
        StateUpdateModif = 12
    }
}
