using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.AutoMark {
    /// <summary>
    /// The number drawn in each face diagram is not the enum value; Null is 0 and the faces follow
    /// from 1 in declaration order. Null has an empty TradKeyWord label.
    /// </summary>
    public enum Face {

        /// <summary>
        /// Null droite
        ///   .............             ^Ysp
        ///   .           .             ^
        ///   .           .             |
        ///   .    7      .  Bcad       |
        ///   .           .         Axe 1-------->Xsp 
        ///   .............            
        /// </summary>
        [TradKeyWord("")]
        Null,

        /// <summary>
        /// Ame 1 droite
        ///   .............             ^Ysp
        ///   .           .             ^
        ///   .           .             |
        ///   .    0      .  Bcad       |
        ///   .           .         Axe 1-------->Xsp 
        ///   .............            
        /// </summary>
        [TradKeyWord("Ame")]
        Web,

        /// <summary>
        /// Aile superieur droite
        ///   .............             ^Ysp
        ///   .           .             ^
        ///   .           .             |
        ///   .    1      .  Bcad       |
        ///   .           .         Axe 1-------->Xsp 
        ///   .............  
        /// </summary>
        [TradKeyWord("Aile superieure")]
        TopFlange,

        /// <summary>
        /// Aile inferieur droite
        ///   .............             ^Ysp
        ///   .           .             ^
        ///   .           .             |
        ///   .    6      .  Bcad       |
        ///   .           .         Axe 1-------->Xsp 
        ///   .............  
        /// </summary>
        [TradKeyWord("Aile inferieure")]
        BottomFlange,

        /// <summary>
        /// Ame 2 droite
        ///   .............             ^Ysp
        ///   .           .             ^
        ///   .           .             |
        ///   .    8      .  Bcad       |
        ///   .           .         Axe 1-------->Xsp 
        ///   .............  
        /// </summary>
        [TradKeyWord("Ame arriere")]
        BackWeb,
        // Other-version names that ValvoNia.Services.Cad (055: PartExtensions.AjustAutoMark, EwxConverter) reads; no part gives their values: chosen.
        UP = 5,
        DOWN = 6,
        FRONT = 7,
        BACK = 8,
        // Other-version members that 116's Valsaro export maps its marking faces from; own values.
        Top = 9, // chosen
        Bottom = 10, // chosen
        Default = 11, // chosen
        // Other-version members: the four faces that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) maps its planes to; own values.
        F1 = 12, // chosen
        F2 = 13, // chosen
        F3 = 14, // chosen
        F4 = 15, // chosen
    }
}
