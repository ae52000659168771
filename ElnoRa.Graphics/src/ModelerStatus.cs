/*
 * Lists the states that IGraphicModeler.Status reports; Waiting is zero, so it is the default
 * value.
 */
namespace ElnoRa.Graphics
{
    public enum ModelerStatus
    {
        Waiting,
        Initializing,
        Modeling,
        Completed,
        Cancelled,
        Failed,
        Aborted
    }
}
