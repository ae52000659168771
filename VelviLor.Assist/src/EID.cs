namespace VelviLor.Assist
{
    /// <summary>
    /// The keys of the entitlement pages' hidden strings (see Language.get_lz).
    /// </summary>
    internal enum EID
    {
        fnc_1,
        fnc_2,
        fnc_5,
        nlc_1,
        se004d6242b9ee4514b77754cf31cc951,
        sae1611384d03415c89b1d50368a06d17,
        s34e38467b47749e7896bb46e2f88dbbb,
        s0bff427cf9104a00a22fdfd792449ffc,
        s542b5a5535b9431c87781650956b6f10,
        s2e35445b408a4e95a48f6e9785f76de8,
        s4b82c882c60b4b97946793f579c9903e,
        s7bcff2ee440e4f3c810ab4abb2e32b93,
        sc918cd3df9604c15abdc5ffb534fbfff,
        se3bcd3dbf92f43e0b37671eba8f4b691,
        s09d83d4d88b64afa850a60d33851c69b,
    }
}
