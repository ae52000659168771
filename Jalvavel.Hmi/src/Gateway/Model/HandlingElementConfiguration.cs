using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>Configuration of an element of the handling cell.</summary>
    public class HandlingElementConfiguration
    {
        internal const int s_maxPosizioniCarrino = 9;

        internal const int s_maxLunghezzaNome = 50;

        internal const int s_maxHandlingCount = 16;

        /// <summary>
        /// Each key constant is used by both the constructor parameter and the matching property,
        /// so one rename keeps JSON input and output in step.
        /// </summary>
        internal const string s_logJsonProperty = "log";

        internal const string s_idJsonProperty = "id";

        internal const string s_hostJsonProperty = "host";

        internal const string s_indHdlJsonProperty = "indHdl";

        internal const string s_indHdlNextJsonProperty = "indHdlNext";

        internal const string s_typeJsonProperty = "type";

        internal const string s_noHandlingJsonProperty = "noHandling";

        internal const string s_armsJsonProperty = "arms";

        internal const string s_bidirectionalJsonProperty = "bidirectional";

        internal const string s_cartJsonProperty = "cart";

        internal const string s_catchJsonProperty = "catch";

        internal const string s_positionLimitsJsonProperty = "positionLimits";

        internal const string s_originJsonProperty = "origin";

        internal const string s_piecesJsonProperty = "pieces";

        internal const string s_lineupTypeJsonProperty = "lineupType";

        /// <summary>
        /// All settings are nullable. A key missing from the JSON gives null, which is distinct
        /// from false or 0.
        /// </summary>
        private readonly bool? m_log;

        private readonly ushort? m_id;

        private readonly string m_host;

        private readonly byte? m_indHdl;

        private readonly bool? m_noHandling;

        private readonly byte? m_indHdlNext;

        /// <summary>
        /// This field is neither read-only nor serialized. It is set afterwards by
        /// AssignPreviousIndexes and stays null until that runs.
        /// </summary>
        private byte? m_indHdlPrev;

        private readonly string m_type;

        /// <summary>
        /// This value is derived from the type string in the constructor. It is null when the
        /// string is missing or not recognized.
        /// </summary>
        private readonly HandlingTypeEnum? m_handlingType;

        private readonly bool? m_bidirectional;

        private readonly float[] m_arms;

        private readonly HandlingCartConfiguration m_cart;

        private readonly HandlingCatchConfiguration m_catch;

        private readonly HandlingPositionLimitsConfiguration m_positionLimits;

        private readonly HandlingPiecesConfiguration m_pieces;

        /// <summary>
        /// The enum converter is created once, on first use, and shared by all instances.
        /// </summary>
        private static readonly Lazy<TypeConverter> s_typeConverter = new Lazy<TypeConverter>(() => TypeDescriptor.GetConverter(typeof(HandlingTypeEnum)));

        /// <summary>Configuration of an element of the handling cell.</summary>
        public HandlingElementConfiguration()
        { }

        /// <summary>Configuration of an element of the handling cell.</summary>
        /// <param name="log">Write log in data base.</param>
        /// <param name="id">The element index is the first digit of the two digit index in WinCC for this element.</param>
        /// <param name="host">Name of the controller host of this element.</param>
        /// <param name="indhdl">Index for the handling.</param>
        /// <param name="indHdlNext">Next element index for the handling.</param>
        /// <param name="type">
        ///  The element type determines the operations for the element:
        ///  - magazine/manual insert - magaz/magby
        ///  - sorting bed - libera
        ///  - magazine and sorting bed - letmag
        ///  - cart - carr
        /// </param>
        /// <param name="noHandling">If true, no handling over this element.</param>
        /// <param name="bidirectional">If true, the cart moves in both directions.</param>
        /// <param name="cart">The cart geometry and limits.</param>
        /// <param name="catch">The catch geometry and limits.</param>
        /// <param name="positionLimits">Position limits</param>
        /// <param name="arms">The geometry of arms in this element</param>
        /// <param name="pieces">The pieces geometry and limits.</param>
        [JsonConstructor]
        public HandlingElementConfiguration(
            [JsonProperty(s_logJsonProperty)] bool? log,
            [JsonProperty(s_idJsonProperty)] byte? id,
            [JsonProperty(s_hostJsonProperty)] string host,
            [JsonProperty(s_indHdlJsonProperty)] byte? indhdl,
            [JsonProperty(s_indHdlNextJsonProperty)] byte? indHdlNext,
            [JsonProperty(s_typeJsonProperty)] string type,
            [JsonProperty(s_noHandlingJsonProperty)] bool? noHandling,
            [JsonProperty(s_bidirectionalJsonProperty)] bool? bidirectional,
            [JsonProperty(s_cartJsonProperty)] HandlingCartConfiguration cart,
            [JsonProperty(s_catchJsonProperty)] HandlingCatchConfiguration @catch,
            [JsonProperty(s_positionLimitsJsonProperty)] HandlingPositionLimitsConfiguration positionLimits,
            [JsonProperty(s_piecesJsonProperty)] HandlingPiecesConfiguration pieces,
            [JsonProperty(s_armsJsonProperty)] float[] arms)
        {
            m_log = log;
            // The JSON id is read as a byte, so only 0-255 are accepted, and then widened to
            // ushort. A null id stays null.
            m_id = id == null ? null : (ushort?)id;
            m_host = host;
            m_indHdl = indhdl;
            m_indHdlNext = indHdlNext;
            m_type = type;
            m_noHandling = noHandling;
            m_bidirectional = bidirectional;
            // Arrays and nested objects are kept by reference, not copied.
            m_arms = arms;
            m_cart = cart;
            m_catch = @catch;
            m_positionLimits = positionLimits;
            m_pieces = pieces;

            // ConvertFromString throws FormatException for text that names no enum member.
            // Catching it leaves HandlingType null for an unknown type instead of failing the
            // whole load.
            try
            {
                // The converter result is turned back into text and parsed again with TryParse. A
                // false result also leaves HandlingType null. Type keeps the original text either
                // way.
                if (type != null &&
                    System.Enum.TryParse(s_typeConverter.Value.ConvertFromString(type).ToString(), out
                                         HandlingTypeEnum parsed))
                {
                    m_handlingType = parsed;
                }
            }
            catch (FormatException)
            { }
        }

        /// <summary>Write log in data base.</summary>
        /// <value><c>true</c> if the data must be logged; otherwise, <c>false</c>.</value>
        [JsonProperty(s_logJsonProperty)]
        public bool? Log => m_log;

        /// <summary>
        ///  The element index is the first digit of the two digit index in WinCC for this element.
        /// </summary>
        /// <value>The identifier.</value>
        [JsonProperty(s_idJsonProperty)]
        public ushort? Id => m_id;

        /// <summary>Name of the controller host of this element.</summary>
        /// <value>The host plc name.</value>
        [JsonProperty(s_hostJsonProperty)]
        public string Host => m_host;

        /// <summary>Gets the handling index.</summary>
        /// <value>The ind HDL.</value>
        [JsonProperty(s_indHdlJsonProperty)]
        public byte? IndHdl => m_indHdl;

        /// <summary>If true, no handling over this element.</summary>
        /// <value><c>true</c> if no handling.</value>
        [JsonProperty(s_noHandlingJsonProperty)]
        public bool? NoHandling => m_noHandling;

        /// <summary>Gets the next element index for the handling.</summary>
        /// <value>The ind HDL next.</value>
        [JsonProperty(s_indHdlNextJsonProperty)]
        public byte? IndHdlNext => m_indHdlNext;

        /// <summary>Gets the previous element index for the handling.</summary>
        /// <value>The ind HDL preview.</value>
        [JsonIgnore]
        public byte? IndHdlPrev
        {
            get => m_indHdlPrev;
            // The setter is internal, so only code in this assembly, such as
            // AssignPreviousIndexes, can link elements.
            internal set => m_indHdlPrev = value;
        }

        /// <summary>
        ///  The element type determines the operations for the element:
        ///  - magazine/manual insert - magaz/magby
        ///  - sorting bed - libera
        ///  - magazine and sorting bed - letmag
        ///  - cart - carr
        /// </summary>
        /// <value>The type.</value>
        [JsonProperty(s_typeJsonProperty)]
        public string Type => m_type;

        /// <summary>Gets the parsed type.</summary>
        /// <value>The HDL element type.</value>
        [JsonIgnore]
        public HandlingTypeEnum? HandlingType => m_handlingType;

        /// <summary>If true, the cart moves in both directions.</summary>
        /// <value><c>true</c> if bidirectional.</value>
        [JsonProperty(s_bidirectionalJsonProperty)]
        public bool? Bidirectional => m_bidirectional;

        /// <summary>Gets the arms array</summary>
        /// <value>The array of arms heights.</value>
        [JsonProperty(s_armsJsonProperty)]
        public float[] Arms => m_arms;

        /// <summary>Gets the cart geometry and limits.</summary>
        /// <value>The cart.</value>
        [JsonProperty(s_cartJsonProperty)]
        public HandlingCartConfiguration Cart => m_cart;

        /// <summary>Gets the catch geometry and limits.</summary>
        /// <value>The catch.</value>
        [JsonProperty(s_catchJsonProperty)]
        public HandlingCatchConfiguration Catch => m_catch;

        /// <summary>Gets the position limits.</summary>
        /// <value>The position limits.</value>
        [JsonProperty(s_positionLimitsJsonProperty)]
        public HandlingPositionLimitsConfiguration PositionLimits => m_positionLimits;

        /// <summary>Gets the pieces geometry and limits.</summary>
        /// <value>The pieces.</value>
        [JsonProperty(s_piecesJsonProperty)]
        public HandlingPiecesConfiguration Pieces => m_pieces;
    }
}
