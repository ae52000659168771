namespace Jalvavel.Solrozo.Base.Ini
{
    // A member of another version that NesterApplication.Run reads; no piece shows where it is set, so it stays off
    // (false) until a caller turns it on.
    public partial class DrafterIniBlock
    {
        public static bool IsCheckSynchronization { get; set; }
    }
}
