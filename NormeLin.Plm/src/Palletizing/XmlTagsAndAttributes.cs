namespace NormeLin.Plm.Palletizing
{
    /// <summary>
    /// Tag names of the palletizing job file, lower case as JobResult compares them
    /// (a job element holding pallet elements, which JobPalletNesting.Load reads to their end tag).
    /// </summary>
    public static class XmlTagsAndAttributes
    {
        public const string JOB = "job";
        public const string JOB_PALLET_NESTINGS = "pallet";
    }
}
