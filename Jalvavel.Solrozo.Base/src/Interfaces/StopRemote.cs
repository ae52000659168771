namespace Jalvavel.Solrozo.Base.Interfaces
{
    /// <summary>
    /// The stop callback of a remote CAM application (026's DorviLiaRemotingUI hands its error raiser as one).
    /// </summary>
    public delegate void StopRemote(string message);
}
