namespace Jalvavel.Fnc
{
    /// <summary>
    /// Blocchi gestiti internamente
    /// </summary>
    public enum FncBlocks
    {
        /// <summary>
        /// The values are explicit and run without gaps from 0 to 26. FNC_MAT and FNC_PCS have
        /// different numbers here than in FncEntitee.
        /// </summary>
        FNC_PCS_UNKNOW = 0,
        FNC_HEAD = 1, // Testa
        FNC_HOL = 2, // Foro
        FNC_COPE = 3, // Svasatura 
        FNC_NOTCH = 4, // Intaglio
        FNC_MARK = 5, // Segno
        FNC_LEAD = 6, // Avvio di taglio
        FNC_CUT = 7, // Taglio
        FNC_ORG = 8, // Origine
        FNC_LIN = 9, // Linea di montaggio
        FNC_MAT = 10, // Materiale
        FNC_MILL = 11, // Fresatura
        FNC_SHAPE = 12, // Contorno
        FNC_FLA = 13, // Piega (flange)
        FNC_MISC = 14, // Miscellanea
        FNC_SLOT = 15, // Asola
        FNC_MILL_MACRO = 16, //Macro fresatura
        FNC_SP_MACRO = 17, //Macro speciale
        FNC_MACRO_FOLD = 18, //Macro fold
        FNC_MACRO_SAW = 19, //Macro taglio
        FNC_UNLO = 20, // Scarico spezzoni
        FNC_PCS = 21, // Pezzo
        FNC_SHF = 22, // Scarica scarti
        FNC_SKEL = 23, // Scarico Lamiera
        FNC_DEC = 24,
        FNC_COMM = 25, // Commento
        FNC_MACRO_MHTA = 26
    }
}
