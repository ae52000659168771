/*
 * Dialog that asks for a requisition name in a single text box, with Ok and Cancel buttons.
 */
using ValvoNia.Base;
using Jalvavel.Forms;
using ValvoNia.Base.Collections;
using NormeLin;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import
{
    public partial class FormInputReqName : FormBaseDialog
    {

        public FormInputReqName()
        {            
            InitializeComponent();
        }

    }
}
