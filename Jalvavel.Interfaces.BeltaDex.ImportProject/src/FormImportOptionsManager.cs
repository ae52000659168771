/*
 * Holds the options dialog for the import and binds an ImportOptions object to the form's binding
 * source. The unit control is disabled when the default-unit parameter is set. The two code text
 * boxes and their two length boxes start disabled, and Ctrl+Shift+M on the form toggles all four
 * together. The key handler is attached and detached through the base class's event hooks.
 */
using Core = ValvoNia;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.BeltaDex.ImportProject
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            importOptions = options;

            Form.bsOptions.DataSource = importOptions;

            // The unit can be edited only when Core.Base.Param.UniteDefaut is false.
            Form.upImportUnit.Enabled = !Core.Base.Param.UniteDefaut;

            SPTextBox _tbCode1 = Form.tbCode1;
            SPTextBox _tbCode2 = Form.tbCode2;
            Form.tbmLength1.Enabled = Form.tbmLength2.Enabled = _tbCode2.Enabled = _tbCode1.Enabled = false;
        }

        void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.Shift)
                {
                    if (e.KeyCode == Keys.M)
                    {
                        SPTextBox _tbCode1 = Form.tbCode1;
                        SPTextBox _tbCode2 = Form.tbCode2;
                        // The new state is taken from tbCode1 alone, so the four controls always
                        // flip as one group.
                        Form.tbmLength1.Enabled = Form.tbmLength2.Enabled = _tbCode2.Enabled = _tbCode1.Enabled = !Form.tbCode1.Enabled;
                    }
                }
            }
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.KeyDown += FormKeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Detaching mirrors HandleEvents so that the form does not keep a reference to this
            // manager's handler.
            Form.KeyDown -= FormKeyDown;
        }
    }
}
