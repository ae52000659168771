/*
 * Carries a typed value, so HaveResult is true and the value can be read as an object or as JSON.
 */
namespace ObvaTec.Process;

public class WorkUnitResult<TResult> : WorkUnitResult, IWorkUnitResult<TResult>
{
    public override bool HaveResult => true;
    public TResult Result { get; private init; }

    internal WorkUnitResult(TResult result, Enums.WorkUnitResultType resultType) : base(resultType)
    {
        Result = result;
    }
    /// <summary>
    /// Serializes using the declared type TResult, not the value's runtime type.
    /// </summary>
    public override string GetJsonResult() => System.Text.Json.JsonSerializer.Serialize(Result);
    public override object GetResult() => Result;
}
