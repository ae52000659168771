// MinutesOrHoursEnum (in no part), written from its caller, the bar grid of the feedback screen (FormFeedbackManager.GridInit): the time unit read from the feedback options' Unit setting, minutes or else hours; no part gives the values (chosen).
namespace Jalvavel.WorkshopAssistant.Forms
{
    internal enum MinutesOrHoursEnum
    {
        Hours = 0,
        Minutes = 1
    }
}
