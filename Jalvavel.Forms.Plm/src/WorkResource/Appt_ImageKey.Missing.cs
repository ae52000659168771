// Written from its caller (FormResourceCalendarManager): the image keys of the task appointments, one per task state
// (planned, waiting, in progress, done); the calendar names them by their names, the values are chosen.
namespace Jalvavel.Forms.Plm.WorkResource
{
    internal enum Appt_ImageKey
    {
        Paper = 0,
        Waiting = 1,
        InProgress = 2,
        Done = 3
    }
}
