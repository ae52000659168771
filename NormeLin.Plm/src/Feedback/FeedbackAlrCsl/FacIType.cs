namespace NormeLin.Plm.Feedback.FeedbackAlrCsl
{
    public enum FacIType
    {
        /// <summary>
        /// Alarm révélant une errreur où le point qu'ils l'a signé, doit être rejeté en utilisant la procédure de rejet de temps
        /// </summary>
        Alarm = 0,
        /// <summary>
        /// Only Alarm is documented as requiring the point to be rejected.
        /// </summary>
        Message = 1,
        Information = 2,
    }
}
