using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.GrpDet;
using ValvoNia.UI;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using NormeLin.Plm.GrpFabPrefix;
using Image = System.Drawing.Image;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Plm
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormGrpFab : FormStandard
    {

        /// <summary>
        /// CONSTRUCTEUR
        /// </summary>
        public FormGrpFab()
        {
            // Cete méthode permet de créer et d'initialiser les objets du formulaire
            this.InitializeComponent();
        }






        /// <summary>
        /// Active la case de l'axe uniquement lorsque la valeur de l'âme vaut 1
        /// </summary>
        private void CheckUMMPouce(object sender, EventArgs e)
        {
            // The axis box is usable only at exactly 1; the designer starts it disabled, so it
            // stays off until this value first changes.
            chkAxe.Enabled = (iiWebMaxTru.Value == 1);
        }


        /// <summary>
        /// Désactive la saisie de l'âme lorsque la case de l'axe est cochée
        /// </summary>
        private void CheckArome(object sender, EventArgs e)
        {
            // The two handlers lock each other: checking the axis disables this input, which is
            // then held at 1, keeping the axis box enabled.
            iiWebMaxTru.Enabled = !chkAxe.Checked;
        }
    }
}
