/*
 * Declares two read-only event argument types, each holding one value fixed in its constructor: a
 * Select_Part_Row and a boolean. The SelectionPart partial declaration here adds no members.
 */
#region Using
using System;
using ValvoNia.UI;
using NormeLin.Plm.Select_Part;
#endregion
namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart : SpUserControl
    {
    }

    public class SelectionPartCurrentRowChangedEventArgs : EventArgs
    {
        private Select_Part_Row selectPartRow;

        public Select_Part_Row SelectPartRow
        {
            get
            {
                return selectPartRow;
            }
        }

        /// <summary>
        /// The row is stored as given, with no null check.
        /// </summary>
        public SelectionPartCurrentRowChangedEventArgs(Select_Part_Row SelectPartRow)
        {
            selectPartRow = SelectPartRow;
        }
    }

    public class EndGenerateCamArgs : EventArgs
    {
        private bool openAsking;

        public bool OpenAsking
        {
            get
            {
                return openAsking;
            }
            // The private setter means only the constructor can assign OpenAsking.
            private set
            {
                openAsking = value;
            }
        }

        public EndGenerateCamArgs(bool openAsking)
        {
            OpenAsking = openAsking;
        }
    }
}
