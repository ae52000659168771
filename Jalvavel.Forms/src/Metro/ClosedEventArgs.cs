using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Metro;
/// <summary>
/// Arguments de l'événement de fermeture terminée.
/// </summary>
public class ClosedEventArgs : EventArgs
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
    public ClosedEventArgs(DialogResult result = DialogResult.None)
    {
        // Defaults to None when no result is given; the value cannot change after construction.
        _result = result;
    }
}
