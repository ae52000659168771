// The saved-filter dialog's manager that the part-selection control (SelectionPart) opens to delete or keep its saved
// filters, in no part (nor its form); written from its caller: it is made on the current filter, loaded, shown and
// disposed. No piece shows the dialog, so it throws when made.
using System;
using System.Windows.Forms;
using NormeLin.Plm.Select_Part;

namespace Jalvavel.Forms.Plm
{
    public class FiltreSelectionSaveManager : IDisposable
    {
        public FiltreSelectionSaveManager(FiltreSelection filter)
        {
            throw new NotImplementedException("FiltreSelectionSaveManager: the saved-filter dialog did not come with the commit");
        }

        public void Load() => throw new NotImplementedException("FiltreSelectionSaveManager.Load: the saved-filter dialog did not come with the commit");

        public DialogResult ShowDialog() => throw new NotImplementedException("FiltreSelectionSaveManager.ShowDialog: the saved-filter dialog did not come with the commit");

        public void Dispose()
        {
        }
    }
}
