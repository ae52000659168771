namespace ElnoRa
{
    /// <summary>
    /// The kind of value a grid text column holds (in no part; written from its callers, 053's stock
    /// column builders, which build plain text columns with isText).
    /// </summary>
    public enum SP_TypeCheck
    {
        isText
    }
}
