/*
 * Plain data holder pairing an integer code with label and test strings.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    internal class DDDExitCode
    {
        internal int Code { get; set; }
        internal string Label { get; set; }
        internal string Test { get; set; }
    }
}
