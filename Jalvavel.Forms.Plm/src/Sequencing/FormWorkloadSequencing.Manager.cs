namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : Jalvavel.Forms.Data.FormStandardManager<FormWorkloadSequencing>
    {
    }
}
