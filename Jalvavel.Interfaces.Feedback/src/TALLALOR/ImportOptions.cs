/*
 * Settings for importing these feedback files: an optional workstation id and name, the last
 * GarlaVel value and row number, and no deletion of imported files.
 */
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Feedback.TALLALOR
{
    [System.Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Properties

        public int? WsId { get; set; }
        
        public string WsName { get; set; } = string.Empty;

        public string LastGarlaVel { get; set; } = string.Empty;
        public int LastRow { get; set; }

        public override bool CanDeleteImportedFiles => false;

        #endregion
    }
}
