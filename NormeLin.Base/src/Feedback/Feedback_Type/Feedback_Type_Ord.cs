using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Feedback.Feedback_Type
{
   /// <summary>
   /// Stages are spaced by 1000, so their order follows their numeric values.
   /// </summary>
   public enum Feedback_Type_Ord
    {
             Envoye = 1,
             Usinage = 1000,
             Assemblage = 2000,
             Soudure = 3000,
             Traitement = 4000,
             Expedition = 5000,
             // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
             FEEDBACK_OTHERIN = 5001,
             FEEDBACK_NEST = 5002,
             // Other-version member that Jalvavel.Processes.Plm's BilanProductionLoader (082) reads the planned bar figures from; own value (chosen).
             BarPermanent = 5003,
             // Other-version order: the feedback type whose colour 053's project analysis screen gives its progress; own value (chosen).
             Progress = 6000 // chosen
    }
}
