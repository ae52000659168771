using System;

namespace Jalvavel.Migration.Properties
{
    /// <summary>
    /// The wizard's message and log texts; the resource that holds them did not come with the commit, so reading a
    /// text throws.
    /// </summary>
    internal static class Resources
    {
        internal static string affectedStdTooling => throw new NotSupportedException("Resources.affectedStdTooling: the text did not come with the commit");
        internal static string affectedTooling => throw new NotSupportedException("Resources.affectedTooling: the text did not come with the commit");
        internal static string classedProfil => throw new NotSupportedException("Resources.classedProfil: the text did not come with the commit");
        internal static string confirmClose => throw new NotSupportedException("Resources.confirmClose: the text did not come with the commit");
        internal static string done => throw new NotSupportedException("Resources.done: the text did not come with the commit");
        internal static string effectedItems => throw new NotSupportedException("Resources.effectedItems: the text did not come with the commit");
        internal static string failed => throw new NotSupportedException("Resources.failed: the text did not come with the commit");
        internal static string failedClass => throw new NotSupportedException("Resources.failedClass: the text did not come with the commit");
        internal static string failedItems => throw new NotSupportedException("Resources.failedItems: the text did not come with the commit");
        internal static string failedStdTooling => throw new NotSupportedException("Resources.failedStdTooling: the text did not come with the commit");
        internal static string faileddTooling => throw new NotSupportedException("Resources.faileddTooling: the text did not come with the commit");
        internal static string feedbackElement => throw new NotSupportedException("Resources.feedbackElement: the text did not come with the commit");
        internal static string fromDate => throw new NotSupportedException("Resources.fromDate: the text did not come with the commit");
        internal static string groupProfilElements => throw new NotSupportedException("Resources.groupProfilElements: the text did not come with the commit");
        internal static string materialsElements => throw new NotSupportedException("Resources.materialsElements: the text did not come with the commit");
        internal static string noCompany => throw new NotSupportedException("Resources.noCompany: the text did not come with the commit");
        internal static string paintingsElements => throw new NotSupportedException("Resources.paintingsElements: the text did not come with the commit");
        internal static string pointageElement => throw new NotSupportedException("Resources.pointageElement: the text did not come with the commit");
        internal static string procesStdTooling => throw new NotSupportedException("Resources.procesStdTooling: the text did not come with the commit");
        internal static string processingFeedback => throw new NotSupportedException("Resources.processingFeedback: the text did not come with the commit");
        internal static string processingMaterial => throw new NotSupportedException("Resources.processingMaterial: the text did not come with the commit");
        internal static string processingPainting => throw new NotSupportedException("Resources.processingPainting: the text did not come with the commit");
        internal static string processingPoint => throw new NotSupportedException("Resources.processingPoint: the text did not come with the commit");
        internal static string processingProfile => throw new NotSupportedException("Resources.processingProfile: the text did not come with the commit");
        internal static string processingStdFlat => throw new NotSupportedException("Resources.processingStdFlat: the text did not come with the commit");
        internal static string processingTreatement => throw new NotSupportedException("Resources.processingTreatement: the text did not come with the commit");
        internal static string profilsElements => throw new NotSupportedException("Resources.profilsElements: the text did not come with the commit");
        internal static string refusedItems => throw new NotSupportedException("Resources.refusedItems: the text did not come with the commit");
        internal static string selectedElements => throw new NotSupportedException("Resources.selectedElements: the text did not come with the commit");
        internal static string serverConnectionOpenedManual => throw new NotSupportedException("Resources.serverConnectionOpenedManual: the text did not come with the commit");
        internal static string standardElements => throw new NotSupportedException("Resources.standardElements: the text did not come with the commit");
        internal static string stdToolingElements => throw new NotSupportedException("Resources.stdToolingElements: the text did not come with the commit");
        internal static string strictMaterialsElements => throw new NotSupportedException("Resources.strictMaterialsElements: the text did not come with the commit");
        internal static string strictProfilsElements => throw new NotSupportedException("Resources.strictProfilsElements: the text did not come with the commit");
        internal static string toolingElements => throw new NotSupportedException("Resources.toolingElements: the text did not come with the commit");
        internal static string treatmentsElements => throw new NotSupportedException("Resources.treatmentsElements: the text did not come with the commit");
    }
}
