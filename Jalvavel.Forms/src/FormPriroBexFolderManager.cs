/*
 * Fills the four directory rows of the inherited folder form with the program folder, the base
 * folder, the roaming profile folder and the installation backup folder, and gives each row its
 * label.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Update;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public sealed class FormPriroBexFolderManager : FormSpFolderManager
    {
        public FormPriroBexFolderManager()
        {
        }

        protected override void Initialize()
        {
            // The base setup runs first, so any values it puts in these boxes are replaced by the
            // ones below.
            base.Initialize();
            {
                {
                    Form.tbDir1.Text = Variables.ExecutableFolder;
                    Form.lblDir1.Text = "Dossier des programmes";
                }
                {
                    Form.tbDir2.Text = Param.sBaseFolder;
                    Form.lblDir2.Text = "Base de donnée NestisHelper";
                }

                {
                    Form.tbDir3.Text = Variables.UserRoamingProfileFolder;
                    Form.lblDir3.Text = "Dossier de sauvegarde";
                }
                {
                    Form.tbDir4.Text = Param.BackupFolder;
                    Form.lblDir4.Text = "Dossier de backup de l'installation";
                }
            }
        }
    }
}
