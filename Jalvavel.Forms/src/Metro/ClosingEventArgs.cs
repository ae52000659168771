using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Metro;
/// <summary>
/// Arguments de l'événement de fermeture en cours.
/// </summary>
public class ClosingEventArgs : CancelEventArgs
{
    private DialogResult _result;
    /// <summary>
    /// Résultat de la fermeture.
    /// </summary>
    public DialogResult Result => _result;
    /// <summary>
    /// Crée les arguments avec le résultat donné.
    /// </summary>
    /// <param name="result"></param>
    public ClosingEventArgs(DialogResult result = DialogResult.None)
    {
        // Defaults to None when no result is given; the value cannot change after construction.
        _result = result;
    }
}
