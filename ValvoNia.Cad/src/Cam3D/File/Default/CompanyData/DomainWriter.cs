/*
 * Copies the company data of a loaded Cam3D model into the XML serialization buffer by copying
 * each field into matching underscore-prefixed objects. Each method handles one collection
 * independently, so they can be called in any order. The caller must create buffer.CompanyData
 * first. If a source collection is null or empty, the buffer's list is left as it was, which stays
 * null on a fresh buffer so that no XML element is written for it.
 */
using ValvoNia.Cad.Cam3D.CompanyData;
using System;
using ValvoNia.Cad.Macro;
using System.Collections.Generic;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.CompanyData
{
    static class DomainWriter
    {        
        /// <summary>
        /// Builds a new list and appends one _FoldingParameter per source item in enumeration
        /// order. Any list already in the buffer is replaced rather than extended.
        /// </summary>
        internal static void WriteFoldingParameters(Cam3D cam3D, _Cam3D buffer)
        {
            // The check fails before anything is written. The exception's parameter name is just
            // "CompanyData", because nameof keeps only the last member name.
            if (buffer.CompanyData == null) throw new ArgumentNullException(nameof(buffer.CompanyData));
            var foldingParameters = cam3D.CompanyData.FoldingParameters;
            // Skipping empty sources leaves the property null rather than an empty list, so the
            // XML output has no empty FoldingParameters wrapper.
            if (foldingParameters != null && foldingParameters.Count > 0)
            {
                buffer.CompanyData.FoldingParameters = new List<_FoldingParameter>();
                foreach (FoldingParameter item in cam3D.CompanyData.FoldingParameters)
                {
                    _FoldingParameter foldingParameter = new _FoldingParameter();
                    foldingParameter.Id = item.Id;
                    foldingParameter.CompanyId = item.CompanyId;
                    foldingParameter.SectionType = item.SectionType;
                    foldingParameter.SectionSubType = item.SectionSubType;
                    foldingParameter.ProfilePrefix = item.ProfilePrefix;
                    foldingParameter.MaterialPrefix = item.MaterialPrefix;
                    foldingParameter.FoldType = item.FoldType;
                    foldingParameter.AngleMin = item.AngleMin;
                    foldingParameter.AngleMax = item.AngleMax;
                    foldingParameter.ThicknessMin = item.ThicknessMin;
                    foldingParameter.ThicknessMax = item.ThicknessMax;
                    foldingParameter.Ratio = item.Ratio;
                    buffer.CompanyData.FoldingParameters.Add(foldingParameter);
                }
            }
        }

        /// <summary>
        /// Works the same way as WriteFoldingParameters, copying id, name, company, order and color
        /// into one _FeedbackType per source item.
        /// </summary>
        internal static void WriteFeedbackTypes(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.CompanyData == null) throw new ArgumentNullException(nameof(buffer.CompanyData));
            FeedbackTypes feedbackTypes = cam3D.CompanyData.FeedbackTypes;
            // A source with Count 0 assigns nothing, so the buffer property keeps its previous
            // value.
            if (feedbackTypes != null && feedbackTypes.Count > 0)
            {
                buffer.CompanyData.FeedbackTypes = new List<_FeedbackType>();
                foreach (FeedbackType item in cam3D.CompanyData.FeedbackTypes)
                {
                    _FeedbackType feedbackType = new _FeedbackType();
                    feedbackType.Id = item.Id;
                    feedbackType.Name = item.Name;
                    feedbackType.CompanyId = item.CompanyId;
                    feedbackType.Order = item.Order;
                    feedbackType.Color = item.Color;
                    buffer.CompanyData.FeedbackTypes.Add(feedbackType);
                }
            }
        }
    }
}
