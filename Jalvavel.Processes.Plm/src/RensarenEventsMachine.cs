using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Plm
{
    namespace RensarenEvent
    {
        #region Event
        #region StaMachine

        /// <summary>
        /// Event of the Machine
        /// </summary>
        public class StatusEventEventArgs : EventArgs
        {
            /// <summary>
            /// Machine
            /// </summary>
            public RensarenEventsMachine Machine { get; private set; }

            /// <summary>
            /// Action
            /// </summary>
            public ActionEnum? Action
            {
                get
                {
                    // Every getter returns null, not a default value, when either the event or its
                    // DataRefreshed part is missing, so a message without a payload can be told
                    // apart from one whose status is Started.
                    if (statusEvent == null)
                        return null;
                    // Needed as well as the check above: the JSON may hold a top-level object with
                    // no "DataRefreshed" member, which leaves this property null after
                    // deserialization.
                    if (statusEvent.DataRefreshed == null)
                        return null;
                    return statusEvent.DataRefreshed.Action;
                }
            }

            /// <summary>
            /// Status
            /// </summary>
            public StatusEnum? Status
            {
                get
                {
                    // Same two null checks as Action; a null Status may also come from a payload
                    // that has no "status" member, since the property is nullable.
                    if (statusEvent == null)
                        return null;
                    if (statusEvent.DataRefreshed == null)
                        return null;
                    return statusEvent.DataRefreshed.Status;
                }
            }

            /// <summary>
            /// ErrorLocalizationKey
            /// </summary>
            public string ErrorLocalizationKey
            {
                get
                {
                    // A null key means no payload or no "errorLocalizationKey" in it; callers
                    // cannot tell those apart from a message that carried no error.
                    if (statusEvent == null)
                        return null;
                    if (statusEvent.DataRefreshed == null)
                        return null;
                    return statusEvent.DataRefreshed.ErrorLocalizationKey;
                }
            }

            /// <summary>
            /// StatusEvent
            /// </summary>
            public class StatusEvent
            {
                /// <summary>
                /// DataRefreshed
                /// </summary>
                [JsonProperty("DataRefreshed")]
                public StatusEventData DataRefreshed { get; set; }
            }

            /// <summary>
            /// StatusEventData
            /// </summary>
            public class StatusEventData
            {
                /// <summary>
                /// Operation
                /// </summary>
                [JsonProperty("action")]
                public ActionEnum? Action { get; set; }

                /// <summary>
                /// Status
                /// </summary>
                [JsonProperty("status")]
                public StatusEnum? Status { get; set; }

                /// <summary>
                /// ErrorLocalizationKey
                /// </summary>
                [JsonProperty("errorLocalizationKey")]
                public string ErrorLocalizationKey { get; set; }
            }


            /// <summary>
            /// Action
            /// </summary>
            public enum ActionEnum
            {
                /// <summary>
                /// Import
                /// </summary>
                Import
            }

            /// <summary>
            /// Status
            /// </summary>
            public enum StatusEnum
            {
                /// <summary>
                /// Sits below Started so a state with no job running can be told apart from the
                /// zero default; an enum field left unset reads as Started, not NotActive.
                /// </summary>
                NotActive = -1,

                /// <summary>
                /// Started
                /// </summary>
                Started = 0,

                /// <summary>
                /// InProgress == Running
                /// </summary>
                InProgress = 1,

                /// <summary>
                /// Running == InProgress
                /// </summary>
                Running = InProgress,

                /// <summary>
                /// Aborted
                /// </summary>
                Aborted = 2,

                /// <summary>
                /// Completed
                /// </summary>
                Completed = 3,

                /// <summary>
                /// Detected failure of Import process
                /// </summary>
                Failed = 4,

                /// <summary>
                /// Waiting
                /// </summary>
                Waiting = 5,

                /// <summary>
                /// Aborting
                /// </summary>
                Aborting = 6,

                /// <summary>
                /// Warning
                /// </summary>
                Warning = 7,
            }


            /// <summary>
            /// Kept private and read-only so the getters above are the only view of the payload; it
            /// is fixed once in the constructor.
            /// </summary>
            readonly StatusEvent statusEvent;


            /// <summary>
            /// Both arguments are stored as given with no null check; a null statusEvent is allowed
            /// and makes Action, Status and ErrorLocalizationKey all return null.
            /// </summary>
            public StatusEventEventArgs(RensarenEventsMachine machine, StatusEvent statusEvent)
            {
                Machine = machine;
                this.statusEvent = statusEvent;
            }
        }

        #endregion

        #region HandlingPiecesMachine

        /// <summary>
        /// Event of the Machine
        /// </summary>
        public class HandlingPiecesEventArgs : EventArgs
        {
            /// <summary>
            /// Machine
            /// </summary>
            public RensarenEventsMachine Machine { get; private set; }


            /// <summary>
            /// PieceSize
            /// </summary>
            public class PieceSize
            {
                /// <summary>
                /// Width
                /// </summary>
                [JsonProperty("width")]
                public Decimal Width { get; set; }
                /// <summary>
                /// Height
                /// </summary>
                [JsonProperty("height")]
                public Decimal Height { get; set; }

            }

            /// <summary>
            /// PieceInHandling
            /// </summary>
            public class PieceInHandling
            {
                /// <summary>
                /// Piece ID
                /// </summary>
                [JsonProperty("id")]
                public UInt32 IDkey { get; set; }
                /// <summary>
                /// Change: see Change enumerator
                /// </summary>
                [JsonIgnore]
                public UInt16 Change { get; set; }

                /// <summary>
                /// Has no JsonProperty, so Newtonsoft.Json still maps it by its own name, ignoring
                /// case; unlike Change it is not skipped when reading or writing.
                /// </summary>
                public byte IndHdl { get; set; }
                /// <summary>
                /// Pièce dimensions
                /// </summary>
                [JsonProperty("size")]
                public PieceSize Size { get; set; }
                /// <summary>
                /// Pièce desctiption
                /// </summary>
                [JsonProperty("name")]
                public string Name { get; set; }
                /// <summary>
                /// Pièce left position
                /// </summary>
                [JsonProperty("posL")]
                public decimal PosL { get; set; }
                /// <summary>
                /// Pièce top position
                /// </summary>
                [JsonProperty("posT")]
                public decimal PosT { get; set; }
                /// <summary>
                /// Destination number
                /// </summary>
                public int DestinationCode { get; set; }
                /// <summary>
                /// Contract number
                /// </summary>
                public string Contract { get; set; }
                /// <summary>
                /// Drawing number
                /// </summary>
                public string Drawing { get; set; }
                /// <summary>
                /// Project number
                /// </summary>
                public string Project { get; set; }
                /// <summary>
                /// Assembly number
                /// </summary>
                public string Assembly { get; set; }
                /// <summary>
                /// Part number
                /// </summary>
                public string Part { get; set; }
                /// <summary>
                /// Prodfile type
                /// </summary>
                public Hmi.Models.ProfileTypeEnum ProfileType { get; set; }
                /// <summary>
                /// Prodfile code
                /// </summary>
                public string ProgarlaVel { get; set; }
                /// <summary>
                /// Production lot
                /// </summary>
                public string ProductionLot { get; set; }
                /// <summary>
                /// Index pièces
                /// </summary>
                public int PartNumber { get; set; }
                /// <summary>
                /// Nombre de pièces
                /// </summary>
                public int PartCount { get; set; }
            }

            /// <summary>
            /// PieceInHandlingChanges
            /// </summary>
            public class PieceInHandlingChanges
            {
                /// <summary>
                /// Tableau piece added
                /// </summary>
                [JsonProperty("addedOrModified")]
                public PieceInHandling[] AddedOrModified { get; set; }

                /// <summary>
                /// Deleted piece IDs
                /// </summary>
                [JsonProperty("deleted")]
                public UInt32[] Deleted { get; set; }

            }
            /// <summary>
            /// HandlingChanges
            /// </summary>
            public class HandlingPieceChanges : Dictionary<string, PieceInHandlingChanges>
            { }

            /// <summary>
            /// Keyed by the JSON object's member names; each value holds the pieces added or
            /// modified and the IDs deleted under that key. Either array may be null if its member
            /// is absent from the JSON.
            /// </summary>
            internal readonly HandlingPieceChanges handlingChanges;



            /// <summary>
            /// Stores the dictionary reference without copying it, so later changes to the passed
            /// instance are seen through handlingChanges.
            /// </summary>
            public HandlingPiecesEventArgs(RensarenEventsMachine machine, HandlingPieceChanges handlingChanges)
            {
                Machine = machine;
                this.handlingChanges = handlingChanges;
            }

        }

        #endregion
        #endregion
    }
}
