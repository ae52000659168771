namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// There is no Unknown member, so APER is value 0 and is what an unset status holds.
    /// </summary>
    enum SapOdpStatuses
    {
        APER, // CONTROP in attesa di consuntivazione
        RIL,  // CONTROP in produzione (prelevati uno o più bancali) 
        CONP, // CONTROP consuntivato parziale
        CONF, // CONTROP consuntivato totale
        CONS,  // CONTROP confermato fuori sede (solo per conto lavoro)
        TECO, // [Commessa] IMPORT E CONSUNTIVAZIONE COMPLETATE
        FCAN,  // confermato fuori sede non evaso
        CDCN,  // chiuso definitivamente controp
        PIAN, //Pianificata Dal SAP
    }
}
