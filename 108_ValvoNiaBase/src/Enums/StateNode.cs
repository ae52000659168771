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
        ChildrenUpdate = 4
    }
}
