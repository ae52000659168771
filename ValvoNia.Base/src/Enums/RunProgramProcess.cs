/*
 * Names the processes a program run can start, numbered from 1, with Undefined as the zero
 * default; every value is explicit, so inserting a member renumbers no other.
 */
namespace ValvoNia.Base.Enums
{
    public enum RunProgramProcess
    {
        Undefined = 0,
        PlateNestingTechnosChecker = 1,
        BackupDataBase = 2,
        WsMemoryDump = 3,
        RabbitMQServiceActivationProcess = 4,
        RabbitMQServiceResetProcess = 5,
        PostImportProcess = 6,
        PowerShellScriptRunnerProcess = 7,
        // Restoring a database copy (the duplicator, 192); chosen.
        RestoreProgram = 8,
    }
}
