/*
 * Two caller kinds with implicit values: Job is 0, Project is 1.
 */
namespace Jalvavel.Interfaces.Solvivan.JobExport;

public enum enCallerName {
  Job,
  Project,
}
