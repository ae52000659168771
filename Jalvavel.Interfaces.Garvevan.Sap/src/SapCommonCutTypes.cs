namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapCommonCutTypes
    {
        Unknown,       // @name "-?"
        LC,            // @name "LC - Lunghezza Commerciale" 
        TM,            // @name "TM - Taglio in Multiplo di ..."
        P1,            // @name "P1 - Pezzo corto"
        P2,            // @name "P2 - Scarto"
        P3,            // @name "P3 - Taglio di servizio"
        P4,            // @name "P4 - Parte di spezzone di lunghezza indeterminata"
        P5,            // @name "P5 - Tagli rotti di servizio"
        P6,            // @name "P6 - Tagli a campione"
        P7,            // @name "P7 - Parte di spezzone di lunghezza minore di 4,5dm"
        P8,            // @name "P8 - Tagli di prova"
        P9,            // @name "P9 - Tagli su commessa non completa"
        P10,           // @name "P10 - Tagli pignoni"
        P11,           // @name "P11 - Tagli marcatura sacchetto commessa"
        P12,           // @name "P12 - Testata rotta di servizio"
        P13,           // @name "P13 - Scarto da spezzone inferiore a 0,8m"
        P14,           // @name "P14 - Tagli smart"
        P15,           // @name "P15 - Tagli per insacchettamento"
        /// <summary>
        /// This is the only label that does not start with its own code.
        /// </summary>
        P16,           // @name "Tagli per pezzi corti (minori di ..m)"
        CES            // @name "CES - Cesoio"
    }
}
