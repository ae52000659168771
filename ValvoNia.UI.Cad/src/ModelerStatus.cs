/*
 * Lists the states a modeler reports through its Status; Idle, listed first, is the zero default.
 */
namespace ValvoNia.UI.Cad
{
    public enum ModelerStatus
    {
        Idle,
        Initializing,
        Starting,
        Loading,
        Modelling,
        Completed,
        Cancelled,
        Failed,
        Aborted,
        Updating,
        Updated
    }
}
