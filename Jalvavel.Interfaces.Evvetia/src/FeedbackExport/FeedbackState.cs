namespace Jalvavel.Interfaces.Evvetia.FeedbackExport
{
    /// <summary>
    /// Etat de la commande/article dans la remontée
    /// des informations vers le fab
    /// </summary>
    enum FeedbackState
    {
        // la pièce est en attente
        Pending = 0,
        // la pièce a été fabriquée
        Produced = 1,
    }
}
