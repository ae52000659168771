/*
 * Application process that adds two parameterless void methods, Analyze and Fix.
 */
namespace Jalvavel.Processes
{
    public interface IDataCheckerProcess : IApplicationProcess
    {
        void Analyze();

        void Fix();
    }
}
