/*
 * Update modes with explicit values 0 to 6: Standard, then refresh scopes ranging from imported
 * parts to the company and project-manager levels.
 */
namespace ValvoNia.Base.Enums;

public enum Cam3DUpdateMode
{
    Standard = 0,
    RefreshPartsForImport = 1,
    RefreshAllForCompany = 2,
    RefreshProjectsOnProjectManager = 3,
    RefreshDrawingsOnProjectManager = 4,
    RefreshAssembliesOnProjectManager = 5,
    RefreshPartsOnProjectManager = 6,
}
