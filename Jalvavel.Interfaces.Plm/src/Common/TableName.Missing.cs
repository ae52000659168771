namespace Jalvavel.Common
{
    /// <summary>
    /// Configuration names (in no part; written from the DXF import's ImportHelper, which reads the nomenclature defaults of
    /// the layer import under EyeShotImportLayer). No piece gives the member's string, so it carries no StringValue.
    /// </summary>
    public enum TableName
    {
        EyeShotImportLayer = 0, // chosen
    }
}
