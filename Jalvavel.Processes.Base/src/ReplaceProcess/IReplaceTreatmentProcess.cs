namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// Process that replaces a treatment by another wherever it is used (the screens run it through FormProcess).
    /// </summary>
    public interface IReplaceTreatmentProcess : IApplicationProcess<ReplaceArgs, ReplaceResult>
    {
    }
}
