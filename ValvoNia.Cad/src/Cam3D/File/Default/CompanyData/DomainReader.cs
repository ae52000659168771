/*
 * Copies company data from the deserialized file buffer into the Cam3D domain model. It handles
 * two kinds of data, folding parameters and feedback types, and each is copied field by field into
 * new domain objects. Both methods need buffer.CompanyData and cam3D.CompanyData to already exist.
 * A source list that is null or empty leaves the matching cam3D collection as it was.
 */
using ValvoNia.Cad.Cam3D.CompanyData;

namespace ValvoNia.Cad.Cam3D.File.Default.CompanyData
{
    internal static class DomainReader
    {

        #region Methods

        internal static void ReadFoldingParameters(_Cam3D buffer, Cam3D cam3D)
        {
            // A missing CompanyData section counts as an error, while a missing or empty
            // FoldingParameters list below is skipped without error.
            if (buffer.CompanyData == null)
                throw new System.ArgumentNullException();

            // With no folding parameters in the buffer, the existing cam3D collection is kept
            // rather than cleared, so an empty list leaves any earlier value in place.
            if (buffer.CompanyData.FoldingParameters != null && buffer.CompanyData.FoldingParameters.Count > 0)
            {
                // A new collection replaces any earlier one, so reading twice does not duplicate
                // entries.
                cam3D.CompanyData.FoldingParameters = new FoldingParameters();

                // Entries are added in buffer order, so the domain collection keeps the file's
                // ordering.
                foreach (_FoldingParameter bufferFoldingParameter in buffer.CompanyData.FoldingParameters)
                {
                    FoldingParameter foldingParameter = new FoldingParameter();
                    foldingParameter.Id = bufferFoldingParameter.Id;
                    foldingParameter.CompanyId = bufferFoldingParameter.CompanyId;
                    foldingParameter.SectionType = bufferFoldingParameter.SectionType;
                    foldingParameter.SectionSubType = bufferFoldingParameter.SectionSubType;
                    foldingParameter.ProfilePrefix = bufferFoldingParameter.ProfilePrefix;
                    foldingParameter.MaterialPrefix = bufferFoldingParameter.MaterialPrefix;
                    foldingParameter.FoldType = bufferFoldingParameter.FoldType;
                    foldingParameter.Ratio = bufferFoldingParameter.Ratio;
                    foldingParameter.AngleMin = bufferFoldingParameter.AngleMin;
                    foldingParameter.AngleMax = bufferFoldingParameter.AngleMax;
                    foldingParameter.ThicknessMin = bufferFoldingParameter.ThicknessMin;
                    foldingParameter.ThicknessMax = bufferFoldingParameter.ThicknessMax;

                    cam3D.CompanyData.FoldingParameters.Add(foldingParameter);
                }
            }
        }

        internal static void ReadFeedbackTypes(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.CompanyData == null)
                throw new System.ArgumentNullException();

            // Follows the same rule as folding parameters: null or empty means the cam3D
            // collection is left as it was.
            if (buffer.CompanyData.FeedbackTypes != null && buffer.CompanyData.FeedbackTypes.Count > 0)
            {
                // Replaces rather than merges, so repeated reads produce the same collection.
                cam3D.CompanyData.FeedbackTypes = new FeedbackTypes();

                foreach (_FeedbackType bufferFeedbackType in buffer.CompanyData.FeedbackTypes)
                {
                    FeedbackType feedbackType = new FeedbackType();
                    feedbackType.Id = bufferFeedbackType.Id;
                    feedbackType.CompanyId = bufferFeedbackType.CompanyId;
                    feedbackType.Name = bufferFeedbackType.Name;
                    feedbackType.Order = bufferFeedbackType.Order;
                    feedbackType.Color = bufferFeedbackType.Color;

                    cam3D.CompanyData.FeedbackTypes.Add(feedbackType);
                }
            }
        }

        #endregion

    }
}
