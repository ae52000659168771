/*
 * Carries a snapshot of a Refresh3D session's progress as a WCF data contract: overall status,
 * latest message, chunk size, part counts and session timestamps. Every member is a plain get/set
 * pair except SessionETA, whose getter recomputes the remaining time from the part counts and the
 * start timestamp whenever the status is InProgress. Because the serializer reads that getter, an
 * InProgress response carries an estimate worked out at serialization time rather than whatever
 * value was assigned.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// WCF Contract Class
    /// </summary>
    [DataContract]
    public class Refresh3DGetStatusResponse
    {
        /// <summary>
        /// Defaults give an empty response: status Unknown, empty message, zero counts, both
        /// timestamps at DateTime.MinValue and a zero ETA.
        /// </summary>
        private Refresh3DStatus overalStatus = Refresh3DStatus.Unknown;
        private string statusMessage = "";
        private int chunkSize = 0;
        private int totalParts = 0;
        private int doneParts = 0;
        private int lockedParts = 0;
        private DateTime sessionStartTimeStamp = DateTime.MinValue;
        private DateTime sessionEndTimeStamp = DateTime.MinValue;
        private TimeSpan sessionETA = TimeSpan.FromSeconds(0);

        /// <summary>
        /// Field overalStatus (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains the overal status of application level Refresh3D")]
        public Refresh3DStatus OveralStatus
        {
            get { return overalStatus; }
            set { overalStatus = value; }
        }

        /// <summary>
        /// Field statusMessage (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains the latest status message of application level Refresh3D")]
        public string StatusMessage
        {
            get { return statusMessage; }
            set { statusMessage = value; }
        }


        /// <summary>
        /// Field chunkSizes (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains number of parts in chunks")]
        public int ChunkSize
        {
            get { return chunkSize; }
            set { chunkSize = value; }
        }

        /// <summary>
        /// Field totalParts (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains total number of parts in session")]
        public int TotalParts
        {
            get { return totalParts; }
            set { totalParts = value; }
        }

        /// <summary>
        /// Field doneParts (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains number of parts to be processed in session")]
        public int DoneParts
        {
            get { return doneParts; }
            set { doneParts = value; }
        }

        /// <summary>
        /// Field lockedParts (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains number of parts found locked and " +
                     "left unprocessed in session")]
        public int LockedParts
        {
            get { return lockedParts; }
            set { lockedParts = value; }
        }


        /// <summary>
        /// Field sessionStartTimeStamp (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains starting timestamp of session")]
        public DateTime SessionStartTimeStamp
        {
            get { return sessionStartTimeStamp; }
            set { sessionStartTimeStamp = value; }
        }

        /// <summary>
        /// Field sessionEndTimeStamp (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains end timestamp of session")]
        public DateTime SessionEndTimeStamp
        {
            get { return sessionEndTimeStamp; }
            set { sessionEndTimeStamp = value; }
        }

        /// <summary>
        /// Field sessionETA (datamember) For Refresh3D
        /// </summary>
        [DataMember]
        [Description("Contains estimated remaining duration of session")]
        public TimeSpan SessionETA
        {
            // Outside InProgress the getter returns the stored value untouched; inside it, the
            // computed value overwrites the field, so an ETA assigned earlier is lost on the next
            // read.
            get
            {
                if (overalStatus == Refresh3DStatus.InProgress)
                {
                    // Elapsed time is local DateTime.Now minus SessionStartTimeStamp, so the start
                    // timestamp needs to come from the same local clock for the estimate to line
                    // up.
                    TimeSpan timeElapsed = DateTime.Now.Subtract(sessionStartTimeStamp);
                    int stepsRemaining = totalParts - doneParts;
                    double durationSessionRemaining = 0;
                    // With no parts done there is no rate to extrapolate from, so the estimate
                    // stays at 0 seconds instead of dividing by zero; DoneParts is treated here as
                    // the count of completed parts.
                    if (doneParts > 0)
                        durationSessionRemaining =
                            timeElapsed.TotalSeconds * stepsRemaining / doneParts;
                    // Linear extrapolation: for example 100 s elapsed with 40 of 100 parts done
                    // gives 60 remaining and 100 × 60 / 40 = 150 s.
                    sessionETA = TimeSpan.FromSeconds(durationSessionRemaining);
                }
                return sessionETA;
            }
            set { sessionETA = value; }
        }

        /// <summary>
        /// constructor in order to provide default constructor
        /// </summary>
        public Refresh3DGetStatusResponse()
        {
        }
    }
}
