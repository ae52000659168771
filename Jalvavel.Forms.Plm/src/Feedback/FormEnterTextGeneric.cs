namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Formulaire générique de saisie d'une ligne de texte
    /// </summary>
    public partial class FormEnterTextGeneric : Jalvavel.Forms.Base.WA.WaFormBase
    {
        public FormEnterTextGeneric()
        {
            // Controls come from the designer file; FormEnterTextGenericManager wires all
            // behaviour.
            InitializeComponent();
        }
    }
}
