namespace Jalvavel.Migration.Properties
{
    /// <summary>
    /// The wizard's message and log texts; the resource that holds them did not come with the commit: each its own name in
    /// words (chosen), those that a count or value follows ending so that it reads on.
    /// </summary>
    internal static class Resources
    {
        internal static string affectedStdTooling => "Standard toolings affected: ";
        internal static string affectedTooling => "Toolings affected: ";
        internal static string classedProfil => "Profiles classed: ";
        internal static string confirmClose => "Close the migration?";
        internal static string done => "Done";
        internal static string effectedItems => "Items done: ";
        internal static string failed => "Failed";
        internal static string failedClass => "Profile groups failed: ";
        internal static string failedItems => "Items failed: ";
        internal static string failedStdTooling => "Standard toolings failed: ";
        internal static string faileddTooling => "Toolings failed: ";
        internal static string feedbackElement => "Feedbacks";
        internal static string fromDate => "From the date ";
        internal static string groupProfilElements => "Profile groups";
        internal static string materialsElements => "Materials";
        internal static string noCompany => "No company is selected";
        internal static string paintingsElements => "Paintings";
        internal static string pointageElement => "Time records";
        internal static string procesStdTooling => "Processing the standard toolings";
        internal static string processingFeedback => "Processing the feedbacks";
        internal static string processingMaterial => "Processing the materials";
        internal static string processingPainting => "Processing the paintings";
        internal static string processingPoint => "Processing the time records";
        internal static string processingProfile => "Processing the profiles";
        internal static string processingStdFlat => "Processing the standard flats";
        internal static string processingTreatement => "Processing the treatments";
        internal static string profilsElements => "Profiles";
        internal static string refusedItems => "Items refused: ";
        internal static string selectedElements => "Selected elements:";
        internal static string serverConnectionOpenedManual => "The server connection is opened: the migration goes on by hand";
        internal static string standardElements => "Standard flats";
        internal static string stdToolingElements => "Standard toolings";
        internal static string strictMaterialsElements => "Materials (strict)";
        internal static string strictProfilsElements => "Profiles (strict)";
        internal static string toolingElements => "Toolings";
        internal static string treatmentsElements => "Treatments";
    }
}
