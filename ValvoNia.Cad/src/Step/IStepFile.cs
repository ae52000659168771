namespace ValvoNia.Cad {
    /// <summary>
    /// A STEP graphics file.
    /// </summary>
    public interface IStepFile : ICadGraphicsFile {
    }
}
