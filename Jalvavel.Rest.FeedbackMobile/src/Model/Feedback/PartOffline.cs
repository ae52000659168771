using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// Pièce de l'atelier vue depuis le FB Mobile pour le mode offline
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "PartOffline")]
    [Description("PartOffline")]
    public class PartOffline : Part
    {
        /// <summary>
        /// Workstations suivantes de la pièce
        /// </summary>
        [DataMember]
        [Description("NextWorkstations")]
        public List<WsNextPrev> NextWorkstations { get; set; }

        /// <summary>
        /// Workstations précédentes de la pièce
        /// </summary>
        [DataMember]
        [Description("PreviousWorkstations")]
        public List<WsNextPrev> PreviousWorkstations { get; set; }

        /// <summary>
        /// Liste des pièces de l'ensemble
        /// </summary>
        [DataMember]
        [Description("AssemblyParts")]
        public List<AssemblyPart> AssemblyParts { get; set; }
    }

    /// <summary>
    /// Liste de pièce de l'atelier vue depuis le FB mobile pour le mode offline
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "PartsOffline")]
    [Description("PartsOffline")]
    public class PartsOffline : Parts
    {
        /// <summary>
        /// Starts empty, so an instance built with the parameterless constructor exposes an empty
        /// list, not null.
        /// </summary>
        private List<PartOffline> parts = new List<PartOffline>();

        public PartsOffline()
        {
        }

        /// <summary>
        /// Keeps the caller's list itself, so later changes to that list show up here, and a null
        /// argument makes both list properties return null.
        /// </summary>
        public PartsOffline(List<PartOffline> parts)
        {
            this.parts = parts;
        }

        /// <summary>
        /// Serialized under the name "PartsOffline", not the property name. Clients must use that
        /// key.
        /// </summary>
        [DataMember(Name = "PartsOffline")]
        [Description("PartsOffline")]
        public List<PartOffline> PartsOfflineList
        {
            get
            {
                return parts;
            }
            set
            {
                parts = value;
            }
        }

        /// <summary>
        /// Each read builds a new list, so adding or removing entries on the result never reaches
        /// the stored list. The elements are the same objects, though. Returns null when the stored
        /// list is null.
        /// </summary>
        public override List<Part> PartsList
        {
            get
            {
                return parts?.AsEnumerable<Part>().ToList();
            }
        }
    }
}
