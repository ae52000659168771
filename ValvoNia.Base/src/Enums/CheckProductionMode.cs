namespace ValvoNia.Base.Enums
{
    public enum CheckProductionMode
    {
        None = 0,
        Check = 1,
        CheckWithTimeCalc = 2,
        // Other-version mode that 093's job import sets for a web-API run (no update of the articles' dimensions); own value (chosen).
        API = 3
    }
}
