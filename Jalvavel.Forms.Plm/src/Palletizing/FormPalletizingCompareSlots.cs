/*
 * Form deriving from FormPalletisingCompareBase; its constructor only runs the designer-generated
 * InitializeComponent.
 */
namespace Jalvavel.Forms.Plm.Palletizing
{
    public partial class FormPalletizingCompareSlots : FormPalletisingCompareBase
    {
        public FormPalletizingCompareSlots()
        {
            InitializeComponent();
        }
    }
}
