namespace Jalvavel.Az.Model
{
    /// <summary>
    /// One raw feedback reading of a workstation, as listed in WS.FEEDBACK_FBK_CSL.
    /// </summary>
    public class FEEDBACK_FBK_CSL
    {
    }
}
