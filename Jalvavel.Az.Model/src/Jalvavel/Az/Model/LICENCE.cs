/*
 * Holds seven values in get/set properties with no logic: three ints, two strings, a nullable
 * DateTime and a bool. The class does not compare PLM_EXPIRY_DATE with the current time or consult
 * PLM_STATUS or PLM_SEAT_NUMBER. Code that decides anything from these values must read and
 * combine them itself.
 */
using System;

namespace Jalvavel.Az.Model
{
    public class LICENCE
    {
        private int tenId;

        private string plmFeatureId;

        private string plmFeatureName;

        private int plmOldId;

        /// <summary>
        /// PLM_SEAT_NUMBER is a plain int with no lower bound, so 0 and negative values are stored
        /// as given.
        /// </summary>
        private int plmSeatNumber;

        /// <summary>
        /// Because this field is nullable, an unset value reads as null rather than
        /// DateTime.MinValue. Callers must test HasValue before comparing it with a date.
        /// </summary>
        private DateTime? plmExpiryDate;

        /// <summary>
        /// Defaults to false until PLM_STATUS is set.
        /// </summary>
        private bool plmStatus;

        public int TEN_ID
        {
            get
            {
                return this.tenId;
            }
            set
            {
                this.tenId = value;
            }
        }

        public string PLM_FEATURE_ID
        {
            get
            {
                return this.plmFeatureId;
            }
            set
            {
                this.plmFeatureId = value;
            }
        }

        public string PLM_FEATURE_NAME
        {
            get
            {
                return this.plmFeatureName;
            }
            set
            {
                this.plmFeatureName = value;
            }
        }

        public int PLM_OLD_ID
        {
            get
            {
                return this.plmOldId;
            }
            set
            {
                this.plmOldId = value;
            }
        }

        public int PLM_SEAT_NUMBER
        {
            get
            {
                return this.plmSeatNumber;
            }
            set
            {
                this.plmSeatNumber = value;
            }
        }

        public DateTime? PLM_EXPIRY_DATE
        {
            get
            {
                return this.plmExpiryDate;
            }
            set
            {
                this.plmExpiryDate = value;
            }
        }

        public bool PLM_STATUS
        {
            get
            {
                return this.plmStatus;
            }
            set
            {
                this.plmStatus = value;
            }
        }
    }
}
