using System;

namespace PulsePlanning.Properties
{
    /// <summary>
    /// The resource texts PsrImporter types its feedback rows with (a Solrozo bar, a Solrozo part). The resources of that
    /// assembly did not come with the commit, and nothing shows the texts: reading one throws.
    /// </summary>
    internal static class Resources
    {
        internal static string SolrozoTypBar => throw new NotSupportedException("PulsePlanning.Properties.Resources.SolrozoTypBar: its text did not come with the commit");

        internal static string SolrozoTypPart => throw new NotSupportedException("PulsePlanning.Properties.Resources.SolrozoTypPart: its text did not come with the commit");
    }
}
