namespace ValvoNia.Base.Enums
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Each member's integer value is the character code of its letter or digit, so casting a char
    /// such as 'C' gives C. Null is the space character.
    /// </summary>
    [Serializable()]
    public enum Profile_Category
    {
        /// <summary>
        /// XmlEnum names are the serialized text. Changing one breaks reading of files already
        /// written.
        /// </summary>
        [XmlEnum(Name = "Null")]
        Null = ' ',

        [XmlEnum(Name = "A")]
        A = 'A',
        [XmlEnum(Name = "B")]
        B = 'B',
        [XmlEnum(Name = "C")]
        C = 'C',
        [XmlEnum(Name = "D")]
        D = 'D',
        [XmlEnum(Name = "E")]
        E = 'E',
        [XmlEnum(Name = "F")]
        F = 'F',
        [XmlEnum(Name = "G")]
        G = 'G',
        [XmlEnum(Name = "H")]
        H = 'H',
        [XmlEnum(Name = "I")]
        I = 'I',
        [XmlEnum(Name = "J")]
        J = 'J',
        [XmlEnum(Name = "K")]
        K = 'K',
        [XmlEnum(Name = "L")]
        L = 'L',
        [XmlEnum(Name = "M")]
        M = 'M',
        [XmlEnum(Name = "N")]
        N = 'N',
        [XmlEnum(Name = "O")]
        O = 'O',
        [XmlEnum(Name = "P")]
        P = 'P',
        [XmlEnum(Name = "Q")]
        Q = 'Q',
        [XmlEnum(Name = "R")]
        R = 'R',
        [XmlEnum(Name = "S")]
        S = 'S',
        [XmlEnum(Name = "T")]
        T = 'T',
        [XmlEnum(Name = "U")]
        U = 'U',
        [XmlEnum(Name = "V")]
        V = 'V',
        [XmlEnum(Name = "W")]
        W = 'W',
        [XmlEnum(Name = "X")]
        X = 'X',
        [XmlEnum(Name = "Y")]
        Y = 'Y',
        [XmlEnum(Name = "Z")]
        Z = 'Z',
        /// <summary>
        /// Digit members need a leading underscore because C# names cannot start with a digit, but
        /// they serialize as the bare digit.
        /// </summary>
        [XmlEnum(Name = "0")]
        _0 = '0',
        [XmlEnum(Name = "1")]
        _1 = '1',
        [XmlEnum(Name = "2")]
        _2 = '2',
        [XmlEnum(Name = "3")]
        _3 = '3',
        [XmlEnum(Name = "4")]
        _4 = '4',
        [XmlEnum(Name = "5")]
        _5 = '5',
        [XmlEnum(Name = "6")]
        _6 = '6',
        [XmlEnum(Name = "7")]
        _7 = '7',
        [XmlEnum(Name = "8")]
        _8 = '8',
        [XmlEnum(Name = "9")]
        _9 = '9',
        /// <summary>
        /// The categories the automatic marking tells apart beyond the one-letter codes: multi-plate
        /// (MP) and constructed (CONST) I, U, L and T sections, and standard flats.
        /// </summary>
        [XmlEnum(Name = "IMP")]
        IMP,
        [XmlEnum(Name = "ICONST")]
        ICONST,
        [XmlEnum(Name = "UMP")]
        UMP,
        [XmlEnum(Name = "UCONST")]
        UCONST,
        [XmlEnum(Name = "LCONST")]
        LCONST,
        [XmlEnum(Name = "TMP")]
        TMP,
        [XmlEnum(Name = "StdFlats")]
        StdFlats
    }
}
