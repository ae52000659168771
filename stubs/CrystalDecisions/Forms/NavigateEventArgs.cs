// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.Windows.Forms
{
    public class NavigateEventArgs : EventArgs
    {
        public NavigateEventArgs(int currentPageNumber, int newPageNumber)
        {
            CurrentPageNumber = currentPageNumber;
            NewPageNumber = newPageNumber;
        }

        public int CurrentPageNumber { get; }

        public int NewPageNumber { get; }

        public bool Handled { get; set; }
    }
}
