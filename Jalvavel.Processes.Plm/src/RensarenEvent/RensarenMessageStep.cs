/*
 * Nine consecutive steps numbered 1 to 9; 0, the default, names none.
 */
namespace Jalvavel.Processes.Plm.RensarenEvent
{
    public enum RensarenMessageStep
    {
        AtoB = 1,
        BtoC = 2,
        CtoD = 3,
        DtoE = 4,
        EtoF = 5,
        FtoG = 6,
        GtoH = 7,
        HtoI = 8,
        ItoJ = 9
    }
}
