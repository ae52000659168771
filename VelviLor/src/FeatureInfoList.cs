using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VelviLor
{
    /// <summary>
    /// Map featureId to featureInfo.
    /// Key is featureID
    /// </summary>
    public class FeatureInfoList : MarshalByRefObject
    {
        /// <summary>
        /// Keyed by Feature.ID, so IDs are unique and Add throws when an ID is already present.
        /// </summary>
        Dictionary<string, FeatureInfo> m_featureInfoList = new Dictionary<string, FeatureInfo>();

        #region Property
        public FeatureInfo this[Feature feature]
        {
            get
            {
                // Throws KeyNotFoundException for a feature that has not been added.
                return m_featureInfoList[feature.ID];
            }
        }

        public FeatureInfo this[int index]
        {
            get
            {
                // Index order follows the dictionary's enumeration, which no contract fixes, and
                // each lookup walks the values.
                return m_featureInfoList.Values.ElementAt(index);
            }
        }

        public int Count
        {
            get
            {
                return m_featureInfoList.Count;
            }
        }
        #endregion

        #region Ctor
        public FeatureInfoList()
        {
        }
        #endregion

        /// <summary>
        /// Tells if we have 1 feature at least
        /// </summary>
        /// <returns></returns>
        public string HaveOneModuleActif()
        {
            int enabled = 0;
            foreach (KeyValuePair<string, FeatureInfo> fi in m_featureInfoList)
            {
                if (fi.Value.IsValid)
                    enabled++;
            }
            if (enabled > 0)
                return string.Empty;
            foreach (KeyValuePair<string, FeatureInfo> fi in m_featureInfoList)
            {
                // Returns the first entry's error at once; the loop never reaches later entries.
                return fi.Value.FeatureError;
            }
            return null;
        }

        /// <summary>
        /// Provide a string representation of the list containing all feature.
        /// </summary> 
        /// <returns>Multi-lines string</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, FeatureInfo> fi in m_featureInfoList)
            {
                sb.AppendLine(fi.Value.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Add a feature to the list
        /// </summary>
        /// <param name="featureInfo">Family featureInfo</param>
        public void Add(FeatureInfo featureInfo)
        {
            // A null featureInfo or Feature throws before anything is stored.
            m_featureInfoList.Add(featureInfo.Feature.ID, featureInfo);
        }

        /// <summary>
        /// Extract a hashset of valid feature
        /// </summary>
        /// <returns></returns>
        public HashSet<Feature> GetValidFeature()
        {
            // Features are deduplicated by Feature's own equality, not by ID.
            return new HashSet<Feature>(m_featureInfoList.Where(fi => fi.Value.IsValid).Select(fi => fi.Value.Feature));
        }

        /// <summary>
        /// Extract all FeatureInfo stored
        /// </summary>
        /// <returns></returns>
        public List<FeatureInfo> GetFeatureInfo()
        {
            return new List<FeatureInfo>(m_featureInfoList.Select(fi => fi.Value));
        }
    }
}
