namespace QuavoRio.Api.Model
{
    /// <summary>
    /// ClashCheckHandler it is used to initialize, control and stop clashcheck instances.
    /// The interface is implemented in TeklaStructuresModel, the class TeklaClashCheckHandler implements IClashCheckHandler.
    /// </summary>
    public interface IClashCheckHandler : ITekla
    {
        /// <summary>
        /// Run and Stop return a bool result; ClashCheckDone and ClashDetected report what the
        /// check found.
        /// </summary>
        bool RunClashCheck();
        bool StopClashCheck();
    }
}
