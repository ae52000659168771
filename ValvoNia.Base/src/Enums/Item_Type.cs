namespace ValvoNia.Base
{
    /// <summary>
    /// Kind of an item of another version that NormeLin.Base (Project_Factory) leaves out of the weight sums; own values.
    /// </summary>
    public enum Item_Type
    {
        /// <summary>A text item.</summary>
        TEXT = 0,
        /// <summary>A texture-and-stamp item.</summary>
        TEXTURE_AND_STAMP = 1
    }
}
