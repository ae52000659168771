// FormConfigLogManager: the import log screen's manager over its form FormConfigLog, which the affair screen opens after
// its CAM 3D file check (FormGestionAffaireManager.OnGridKeyDown: the import options and the check's link result, then Load and
// ShowDialog); in no part, written from that caller. No piece shows its work, so opening it throws.
// The Import folder's objects open it too: the CAM link manager (LinkManagerCam: the link's id and row, the import
// result, then ImportId/ContractElement/ProjectElement read after the dialog closes) and the project restitution (Import: id -1,
// a new "Restitution" link row, the zip files to restore, restitution mode). No piece shows these either: they throw.
using System;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Import.ImportManager;
using NormeLin.Base.Link;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Import
{
    public sealed class FormConfigLogManager : FormBaseDialogManager<FormConfigLog>
    {
        public FormConfigLogManager(ProjectImportOptions options, ILinkImportResult linkImportResult)
        {
            throw new NotImplementedException("FormConfigLogManager: no piece shows the import log screen's work");
        }

        // The Import folder's CAM import log (Import/Objects/LinkManagerCam, its link's id and row with the import
        // result) and project restitution (Import/Objects/Import: id -1, a new "Restitution" link row, the zip files to
        // restore) open the log with this constructor, then read the import's id and the imported contract and project
        // once it closes; no piece shows the screen's work, so opening it throws, as do the read-backs.
        public FormConfigLogManager(int importId, NormeLin.Base.Link.Link_Row linkRow, ILinkImportResult linkImportResult, string[] zipFilesToRestore, bool restitution)
        {
            throw new NotImplementedException("FormConfigLogManager: no piece shows the import log screen's work");
        }

        public int ImportId => throw new NotImplementedException("FormConfigLogManager.ImportId: no piece shows the import log screen's work");
        public ValvoNia.Base.Element ContractElement => throw new NotImplementedException("FormConfigLogManager.ContractElement: no piece shows the import log screen's work");
        public ValvoNia.Base.Element ProjectElement => throw new NotImplementedException("FormConfigLogManager.ProjectElement: no piece shows the import log screen's work");
    }
}
