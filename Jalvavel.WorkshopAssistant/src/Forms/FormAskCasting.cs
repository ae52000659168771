/*
 * Dialog form titled "Döküm Sorgulama" whose constructor builds a text box, a grouped panel of
 * info labels, an integer input and a button.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Jalvavel.WorkshopAssistant.Properties;
using ElnoRa;
using Jalvavel.Forms.Base.WA;
using Jalvavel.WorkshopAssistant.Modules;


namespace Jalvavel.WorkshopAssistant.Forms {
    public partial class FormAskCasting : Jalvavel.Forms.Base.WA.FormDialog {

        public FormAskCasting()
            : base() {
            this.InitializeComponent();
        }

    }


}
