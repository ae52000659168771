namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Profile class codes. Unknown is value 0; several classes are listed but marked as not used.
    /// </summary>
    enum SapProfileClass
    {
        Unknown,
        MSTR,   // FEED TRAVE/TRON PROFILI
        MSTU,   // FEED TUBO/TUBO SPECIALE
        MSPC,   // FEED SAGOMATO
        MSLA,   // FEED MATERIALE LAMINATO PIATTO
        MSRO,   // FEED ROCCHETTO CHIUSO
        MSPF,   // MSPF FEED SAGOMATO
        MSPS,   // FEED BOBINE (da ampliare con altre caratteristiche non usate per ora in wh) meccaniche (es Rm, A, HRC...)
        MSHS,   // @Name  FEED PRODOTTI A CALDO. Per il momento non usato lato lamiere, valutare di inserirlo nel reale
        MSW1,   // @Name  FEED FILO WIRE ROD. Per il momento non usato .... È presente per poter inserire com-
        MSW2,     // MSW2 @Name  FEED FILO STANDARD. Per il momento non usato ....
        MSF1,   // forgiati
        MSF2,   // forgiati
        MSR1,   // forgiati
        MSR2,   // forgiati
    }
}
