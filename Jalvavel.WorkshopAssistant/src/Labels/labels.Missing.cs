// The label texts table Labo.Culture.labels (a resource class in no part), declared from its caller LabelsManager: its texts did not come with the commit, so each read throws.
namespace Labo.Culture
{
    internal static class labels
    {
        /// <summary>The name of the part label report's document parameter; no piece shows the text.</summary>
        internal static string label_DocumentID => throw new System.NotImplementedException("Labo.Culture.labels.label_DocumentID: its text did not come with the commit");
    }
}
