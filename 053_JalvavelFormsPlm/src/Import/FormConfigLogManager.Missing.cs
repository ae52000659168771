// FormConfigLogManager: the import log screen's manager over its form FormConfigLog, which the affair screen opens after
// its CAM 3D file check (FormGestionAffaireManager.9: the import options and the check's link result, then Load and
// ShowDialog); in no part, written from that caller. No piece shows its work, so opening it throws.
using System;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Import.ImportManager;

namespace Jalvavel.Forms.Plm.Import
{
    public sealed class FormConfigLogManager : FormBaseDialogManager<FormConfigLog>
    {
        public FormConfigLogManager(ProjectImportOptions options, ILinkImportResult linkImportResult)
        {
            throw new NotImplementedException("FormConfigLogManager: no piece shows the import log screen's work");
        }
    }
}
