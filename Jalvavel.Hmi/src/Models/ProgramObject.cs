using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Hmi.Models
{
    /// <summary>
    /// Encapsulates all attributes and info related to the full definition of a program
    /// </summary>
    public class ProgramObject
    {
        /// <summary>
        /// Left null until a piece is added or InitEmptyPieceList runs, so RelatedPieces stays null
        /// and is omitted from JSON.
        /// </summary>
        private List<ProgramPiece> m_RelatedPieces;
        private string m_Name;
        private ProgramType m_ProgramType;
        private string m_SvgEntity;
        private ProgramStock m_Stock;
        private ProgramAttributes m_Attributes;

        /// <summary>
        /// The full name/path of the program definition
        /// </summary>
        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        /// <summary>
        /// The program type: Standard, Stock, StockLess, etc
        /// </summary>
        public ProgramType ProgramType
        {
            get => m_ProgramType;
            set => m_ProgramType = value;
        }
		
        /// <summary>
        /// The serialized SVG entity (one of the many supported) that defines the drawing of the program
        /// </summary>
        public string SVGEntity
        {
            get => m_SvgEntity;
            set => m_SvgEntity = value;
        }

        /// <summary>
        /// <see cref="ProgramStock"/> bar object. Only applies for Standard Programs, while drawing them in Stock Programs context
        /// </summary>
        public ProgramStock Stock
        {
            get => m_Stock;
            set => m_Stock = value;
        }

        /// <summary>
        /// Defines all displayable Program attributes, according to its type
        /// </summary>
        public ProgramAttributes Attributes
        {
            get => m_Attributes;
            set => m_Attributes = value;
        }

        /// <summary>
        /// List of all defined pieces in the program, in case of a StockProgram
        /// </summary>
        /// <remarks>field: m_RelatedPieces</remarks>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ProgramPiece[] RelatedPieces => m_RelatedPieces?.ToArray();

        /// <summary>
        /// Null lines are left out of the serialized JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string[] IsoCodeLines { get; set; }

        /// <summary>
        /// Adds a predefined <see cref="ProgramPiece"/> that will be drawn once, with related attributes,
        /// such as <see cref="ProgramPieceType"/> or <see cref="OffsetX"/>, <see cref="OffsetY"/> and <see cref="OffsetAngle"/>
        /// </summary>
        /// <param name="programPiece"></param>
        /// <returns>The added <see cref="ProgramPiece"/></returns>
        public ProgramPiece AddPieceToProgram(ProgramPiece programPiece)
        {
            // Created lazily, so a program without pieces carries no list.
            if (m_RelatedPieces is null)
            {
                m_RelatedPieces = new List<ProgramPiece>();
            }

            // No GroupId is assigned here; the piece keeps whatever group it already has, and
            // duplicates are not rejected.
            m_RelatedPieces.Add(programPiece);
            return programPiece;
        }

        /// <summary>
        /// Adds a predefined <see cref="PieceObject"/> (not supported isometric drawing yet) that will be drawn once, with default <see cref="ProgramPieceAttributes"/>
        /// </summary>
        /// <param name="piece"></param>
        /// <returns>The added <see cref="ProgramPiece"/></returns>
        public ProgramPiece AddPieceToProgram(PieceObject piece)
        {
            // NaN offsets and angle mean no placement has been set yet, not a zero position.
            var programPiece = new ProgramPiece
            {
                Contract = piece.Contract,
                Project = piece.Project,
                Drawing = piece.Drawing,
                Assembly = piece.Assembly,
                Part = piece.Part,
                Attributes = new ProgramPieceAttributes
                {
                    ProgramPieceType = ProgramPieceType.Standard,
                    OffsetX = double.NaN,
                    OffsetY = double.NaN,
                    OffsetAngle = double.NaN,
                    LongitudinalRotation = false,
                    TransverseRotation = false
                }
            };

            if (m_RelatedPieces is null)
            {
                m_RelatedPieces = new List<ProgramPiece>();
            }

            // Each piece added this way gets a new group one above the highest existing GroupId,
            // e.g. groups 1, 1, 3 give 4; an empty list starts at 1. The Max is taken before the
            // Add so the new piece never counts itself.
            var newGroupId = m_RelatedPieces.Count > 0 ? m_RelatedPieces.Max(rp => rp.GroupId) + 1 : 1;
            programPiece.GroupId = newGroupId;
            m_RelatedPieces.Add(programPiece);
            return programPiece;
        }

        /// <summary>
        /// Initializes an empty list of related pieces, if none exists yet
        /// </summary>
        public void InitEmptyPieceList()
        {
            // Lets the program serialize an empty pieces array instead of omitting it, without
            // discarding pieces already added.
            if (m_RelatedPieces is null)
            {
                m_RelatedPieces = new List<ProgramPiece>();
            }
        }
    }
}
