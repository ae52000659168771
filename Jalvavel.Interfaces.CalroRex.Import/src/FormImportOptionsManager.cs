/*
 * Connects a FormImportOptions to one ImportOptions instance. The form's binding source edits that
 * instance directly, and the unit picker is disabled when Param.UniteDefaut is set. The settings
 * button opens the StepArca.dll configuration on the options' step XML, starting from an empty
 * document when none exists, and then stores the edited document back on the options.
 */
using System.IO;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.CalroRex.Import
{
    public class FormImportOptionsManager :
        FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private readonly ImportOptions importOptions;
        private Link_Row linkRow;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly, Link_Row linkRow) : base(isReadOnly)
        {
	        this.linkRow = linkRow;
            importOptions = options;
            Form.bsOptions.DataSource = importOptions;
            // The picker is locked when Param.UniteDefaut is set.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.btnStepOptions.MouseClick += OnBtnStepOptionClick;
        }

        private void OnBtnStepOptionClick(object sender, MouseEventArgs e)
        {
            DllFile f = DllFile.GetDllFile(Path.Combine(Variables.InterfaceFolder, "StepArca.dll"));
            var d = importOptions.StepOptions ?? new System.Xml.XmlDocument();
            // Without a link row, an empty name and -1 are passed in place of the link name and
            // company id.
            f.OpenConfig(d, DllFileType.ChampPhenix,
                         (linkRow != null ? linkRow.LNK_NAM.ToString() : string.Empty),
                         (linkRow != null ? linkRow.CPY_ID.ToInt32(0) : -1));
            importOptions.StepOptions = d;
        }
    }
}
