/*
 * Manual machine setup dialog whose constructor only builds the designer controls; no combo box or
 * list content is loaded here.
 */
using System.Windows.Forms;


namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    using ElnoRa;
    using ElnoRa.Graphics;
    using ValvoNia.Base;
    using ValvoNia.Cad;
    using ValvoNia.UI.Cad;
    using Jalvavel.Processes;
    using ValvoNia.UI;

    public partial class FormManualSetup : Jalvavel.Forms.FormBaseDialog
    {
        public FormManualSetup()
        {
            InitializeComponent();
        }
    }
}
