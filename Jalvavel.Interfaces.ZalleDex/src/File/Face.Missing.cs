namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Face portant l'usinage : l'âme ou l'aile.
    /// </summary>
    public enum Face
    {
        Web,
        Flange
    }
}
