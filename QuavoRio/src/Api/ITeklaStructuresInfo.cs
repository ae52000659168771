/*
 * Reports the version string of the running host program.
 */
namespace QuavoRio.Api
{
    public interface ITeklaStructuresInfo : ITekla
    {
        string GetCurrentProgramVersion();
    }
}
