/*
 * Holds one feature's license state: the Feature itself, its validity date, version, validity
 * flag, seat count and an error text. Deriving from MarshalByRefObject lets callers in another
 * application domain use it through a proxy instead of a copy.
 */
using System;
using ValvoNia.Base;

namespace VelviLor
{
    /// <summary>
    /// Hold information about the license/feature/module state.
    /// </summary>
    public class FeatureInfo : MarshalByRefObject
    {
        #region Members
        private Feature m_Feature;
        /// <summary>
        /// Nullable, so null means no validity date is recorded; ToString then prints an empty
        /// value after validityDate=.
        /// </summary>
        private DateTime? m_validityDate;
        private Version m_version;
        private bool m_valid;
        private int m_seatCount;
        /// <summary>
        /// Starts as string.Empty rather than null, so FeatureError on a new instance yields an
        /// empty string.
        /// </summary>
        private string m_error = string.Empty;
        #endregion

        #region Property
        public Feature Feature
        {
            get { return m_Feature; }
            set { m_Feature = value; }
        }

        public DateTime? ValidityDate
        {
            get { return m_validityDate; }
            set { m_validityDate = value; }
        }

        public Version Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        public bool IsValid
        {
            get { return m_valid; }
            set { m_valid = value; }
        }

        public int SeatCount
        {
            get { return m_seatCount; }
            set { m_seatCount = value; }
        }

        /// <summary>
        /// Determine if we have an error on this feature.
        /// </summary>
        public string FeatureError
        {
            get
            {
                return m_error;
            }
        }
        #endregion

        #region Methods
        #region Override
        public override string ToString()
        {
            // Reads m_Feature.ID and m_Feature.Name, so Feature must be set before this is called;
            // IsValid prints as yes or no, e.g. valid=yes.
            return String.Format("Feature id={0},name={1},seatCount={2}, valid={3}, version={4}, validityDate={5}",
                m_Feature.ID, m_Feature.Name, m_seatCount, m_valid ? "yes" : "no", m_version, m_validityDate);
        }
        #endregion
        #endregion
    }
}
