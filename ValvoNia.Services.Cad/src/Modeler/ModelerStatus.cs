/*
 * States a modeler reports: waiting for initialization, ready, or busy.
 */
namespace ValvoNia.Services.Cad.Modeler
{
    public enum ModelerStatus
    {
        WaitingForInitialize,
        Ready,
        Busy
    }
}
