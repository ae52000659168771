/*
 * Part describes one production piece for the mobile feedback service as a serializable record. It
 * links the piece to its drawing, assembly, profile and material, and adds its dimensions, phase
 * and job, and the quantities recorded at the previous workstation. It extends ProductionEntity,
 * which supplies the PcsId, CpyId and EmpId values read by the debugger summary at the end. Nearly
 * every property is a DataMember, so renaming one changes the serialized contract unless an
 * explicit Name is added. The class holds no logic apart from the private DebuggerDisplay text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// The contract namespace is the literal text "FeedbackMobile" and the contract name is "Part",
    /// so client payloads stay stable if the CLR namespace moves. Most Description attributes
    /// repeat the member name, while a few carry readable or French labels.
    /// </summary>
    [DataContract(Namespace = nameof(FeedbackMobile), Name = nameof(Part))]
    [Description(nameof(Part))]
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class Part : ProductionEntity
    {
        [DataMember]
        [Description(nameof(IsMefLocked))]
        public bool IsMefLocked { get; set; }

        [DataMember]
        [Description(nameof(WsName))]
        public string WsName { get; set; }

        [DataMember]
        [Description(nameof(MefId))]
        public int MefId { get; set; }

        [DataMember]
        [Description(nameof(MefName))]
        public string MefName { get; set; }

        /// <summary>
        /// AssemblageId and DrawingId are nullable, unlike PieceId, so a piece can exist without a
        /// drawing or an assembly; readers must handle null here.
        /// </summary>
        [DataMember]
        [Description(nameof(AssemblageId))]
        public int? AssemblageId { get; set; }

        [DataMember]
        [Description(nameof(AssemblageName))]
        public string AssemblageName { get; set; }

        [DataMember]
        [Description(nameof(ComId))]
        public int ComId { get; set; }

        /// <summary>
        /// The Description carries this member's own name, so tools that read descriptions show
        /// a label distinct from ComId.
        /// </summary>
        [DataMember]
        [Description(nameof(ComName))]
        public string ComName { get; set; }

        [DataMember]
        [Description(nameof(DrawingId))]
        public int? DrawingId { get; set; }

        [DataMember]
        [Description(nameof(DrawingName))]
        public string DrawingName { get; set; }

        [DataMember]
        [Description(nameof(PieceId))]
        public int PieceId { get; set; }

        [DataMember]
        [Description(nameof(PieceName))]
        public string PieceName { get; set; }

        [DataMember]
        [Description(nameof(ProfilId))]
        public int ProfilId { get; set; }

        [DataMember]
        [Description(nameof(ProfilName))]
        public string ProfilName { get; set; }

        [DataMember]
        [Description(nameof(MaterialName))]
        public string MaterialName { get; set; }

        [DataMember]
        [Description(nameof(TreatmentName))]
        public string TreatmentName { get; set; }

        [DataMember]
        [Description(nameof(PieceLength))]
        public double PieceLength { get; set; }

        [DataMember]
        [Description(nameof(PieceWidth))]
        public double PieceWidth { get; set; }

        [DataMember]
        [Description(nameof(PieceThickness))]
        public double PieceThickness { get; set; }

        [DataMember]
        [Description(nameof(RemainingAndTotalQuantity))]
        public string RemainingAndTotalQuantity { get; set; }

        [DataMember]
        [Description("Is Plate")]
        public bool IsPlate { get; set; }

        [DataMember]
        [Description("Is Master")]
        public bool IsMaster { get; set; }

        [DataMember]
        [Description("Catégorie de profil")]
        public string ProfilCat { get; set; }

        /// <summary>
        /// This setter and the next four setters are internal, so code outside this assembly can
        /// read these values but cannot assign them.
        /// </summary>
        [DataMember]
        [Description(nameof(PcsQuantity))]
        public int PcsQuantity { get; internal set; }

        [DataMember]
        [Description(nameof(PartAnyDoc))]
        public int PartAnyDoc { get; internal set; }

        [DataMember]
        [Description(nameof(KeydiId))]
        public int KeydiId { get; internal set; }

        [DataMember]
        [Description(nameof(KeyriId))]
        public int KeyriId { get; internal set; }

        [DataMember]
        [Description(nameof(PreAssiId))]
        public int PreAssiId { get; internal set; }

        [DataMember]
        [Description("Id de la phase")]
        public int? PhaseId { get; set; }

        [DataMember]
        [Description("Nom de la phase")]
        public string PhaseName { get; set; }

        [DataMember]
        [Description("Id du lancement")]
        public int? JobId { get; set; }

        [DataMember]
        [Description("Nom du lancement")]
        public string JobName { get; set; }

        /// <summary>
        /// The three Previous quantities describe the previous workstation: the quantity to
        /// produce, the quantity produced, and the quantity produced as output.
        /// </summary>
        [DataMember]
        [Description("Quantité à produire sur le poste de travail précédent")]
        public int PreviousQty { get; set; }

        [DataMember]
        [Description("Quantité produite sur le poste de travail précédent")]
        public int PreviousMonitorQty { get; set; }

        [DataMember]
        [Description("Quantité produite en sortie sur le poste de travail précédent")]
        public int PreviousMonitorOutputQty { get; set; }

        [DataMember]
        [Description("Degré de préparation de la pièce")]
        public string DegreeOfPreparation { get; set; }

        /// <summary>
        /// GuidParts has no initializer, so it stays null until it is assigned. It is the only
        /// member here without a Description.
        /// </summary>
        [DataMember]
        public List<GuidPart> GuidParts { get; set; }

        /// <summary>
        /// The DebuggerDisplay attribute, with nq, shows this text without quotes as the debugger's
        /// one-line summary of the part.
        /// </summary>
        private string DebuggerDisplay
        {
            get
            {
                // A null nullable id is formatted as empty text. For example, DrawingId null,
                // AssemblageId 5 and PieceId 7 give "DrawingId  -> AssemblageId 5 -> PieceId 7".
                var debuggingString = string.Format("DrawingId {0} -> AssemblageId {1} -> PieceId {2}", DrawingId, AssemblageId, PieceId);
                // The inherited ids are appended only when positive, so a zero or negative value
                // is left out. The order is always PcsId, CpyId, EmpId.
                if (PcsId > 0)
                    debuggingString += string.Format(" -> PcsId {0}", PcsId);
                if (CpyId > 0)
                    debuggingString += string.Format(" -> CpyId {0}", CpyId);
                if (EmpId > 0)
                    debuggingString += string.Format(" -> EmpId {0}", EmpId);
                // Names are appended after all the ids, and only when they contain non-whitespace
                // text, so blank names add no empty " -> " segments.
                if (!string.IsNullOrWhiteSpace(DrawingName))
                    debuggingString += " -> " + DrawingName;
                if (!string.IsNullOrWhiteSpace(AssemblageName))
                    debuggingString += " -> " + AssemblageName;
                if (!string.IsNullOrWhiteSpace(PieceName))
                    debuggingString += " -> " + PieceName;
                return debuggingString;
            }
        }
    }
}
