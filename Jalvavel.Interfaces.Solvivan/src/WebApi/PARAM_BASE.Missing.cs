// The names of the base and backup folder parameters, named by the web API's controller and held by no part: the names
// PlmWebApiActHelper.InitCompanyData reads the same two parameters by.
namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    internal static class PARAM_BASE
    {
        public const string PARAM_BASE_BASE_DIR = "BaseDirectory";
        public const string PARAM_BASE_BACKUP_DIR = "BackupFolder";
    }
}
