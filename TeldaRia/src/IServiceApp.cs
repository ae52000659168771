/*
 * Declares the start, stop and recurring-task entry points of a service app.
 */
namespace TeldaRia
{
    public interface IServiceApp
    {
        void DoStart();

        void DoStop();

        void TryRecurringTask();
    }
}
