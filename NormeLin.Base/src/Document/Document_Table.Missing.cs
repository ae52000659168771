namespace NormeLin.Base.Document
{
    public partial class Document_Table
    {
        /// <summary>
        /// The source-table name of another version that 053's drawing screen hands to DocLink_Factory.GetForEntity for a
        /// drawing's document links; nothing shows its value: its own name (chosen).
        /// </summary>
        public const string tableDoc_Base = "Doc_Base"; // chosen
    }
}
