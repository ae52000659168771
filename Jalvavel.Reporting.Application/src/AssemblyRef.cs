namespace Jalvavel.Reporting.Application;public class AssemblyRef
{
}
