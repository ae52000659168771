/*
 * Three operation modes; Refresh is value zero and so the default.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    public enum OperationMode { Refresh, InputDateTime, InputProject}       
}
