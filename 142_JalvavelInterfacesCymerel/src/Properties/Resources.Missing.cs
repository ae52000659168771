using System;

namespace Jalvavel.Interfaces.Cymerel.Properties
{
    /// <summary>
    /// The texts of the part's resource that its code reads (the feedback sender's messages and content type, the stock browse
    /// grid's column titles). Only the designer piece came with the commit, not the .resx: reading a text throws.
    /// </summary>
    internal partial class Resources
    {
        internal static string FeedbackUrlNotFoundMessage => throw new NotSupportedException("Resources.FeedbackUrlNotFoundMessage: its text did not come with the commit");
        internal static string FeedbackContentType => throw new NotSupportedException("Resources.FeedbackContentType: its text did not come with the commit");
        internal static string FeedbackSentMessage => throw new NotSupportedException("Resources.FeedbackSentMessage: its text did not come with the commit");
        internal static string FeedbackSentWithResponseMessage => throw new NotSupportedException("Resources.FeedbackSentWithResponseMessage: its text did not come with the commit");
        internal static string FeedbackStatusCodeMessage => throw new NotSupportedException("Resources.FeedbackStatusCodeMessage: its text did not come with the commit");
        internal static string CymerelBrowseDawerTitle => throw new NotSupportedException("Resources.CymerelBrowseDawerTitle: its text did not come with the commit");
        internal static string CymerelBrowseDawerName => throw new NotSupportedException("Resources.CymerelBrowseDawerName: its text did not come with the commit");
        internal static string CymerelBarCodeMaxTitle => throw new NotSupportedException("Resources.CymerelBarCodeMaxTitle: its text did not come with the commit");
        internal static string CymerelBrowseQttTitle => throw new NotSupportedException("Resources.CymerelBrowseQttTitle: its text did not come with the commit");
        internal static string CymerelBrowseKUTTitle => throw new NotSupportedException("Resources.CymerelBrowseKUTTitle: its text did not come with the commit");
        internal static string CymerelBrowseProduct1Title => throw new NotSupportedException("Resources.CymerelBrowseProduct1Title: its text did not come with the commit");
        internal static string CymerelBrowseProduct9Title => throw new NotSupportedException("Resources.CymerelBrowseProduct9Title: its text did not come with the commit");
        internal static string CymerelBrowseIdentifierTitle => throw new NotSupportedException("Resources.CymerelBrowseIdentifierTitle: its text did not come with the commit");
        internal static string CymerelBrowseDenominationTitle => throw new NotSupportedException("Resources.CymerelBrowseDenominationTitle: its text did not come with the commit");
        internal static string CymerelBrowseDefinitionTitle => throw new NotSupportedException("Resources.CymerelBrowseDefinitionTitle: its text did not come with the commit");
        internal static string CymerelBrowseProprietaryTitle => throw new NotSupportedException("Resources.CymerelBrowseProprietaryTitle: its text did not come with the commit");
        internal static string CymerelBrowseFamilyTitle => throw new NotSupportedException("Resources.CymerelBrowseFamilyTitle: its text did not come with the commit");
        internal static string CymerelBrowseSupplierTitle => throw new NotSupportedException("Resources.CymerelBrowseSupplierTitle: its text did not come with the commit");
        internal static string CymerelBrowseCommentTitle => throw new NotSupportedException("Resources.CymerelBrowseCommentTitle: its text did not come with the commit");
    }
}
