/*
 * A unit of automatic processing, executed by one parameterless Run call.
 */
namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public interface IAutoAction
    {
        void Run();
    }
}
