using Jalvavel.Forms;
namespace Jalvavel.Forms
{
    /// <summary>
    /// Manager for forms derived from FormBaseDialog
    /// </summary>
    public class FormBaseDialogManager<T> : FormManager<T> where T : FormBaseDialog
    {
    }
}
