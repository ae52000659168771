using ValvoNia.Base.Attributes;
using System;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    /// <summary>
    /// The TradKeyWord attributes carry the display keyword for each value.
    /// </summary>
    [Serializable]
    public enum DrawingSequence
    {
        [TradKeyWord("Non")]
        No,

        [TradKeyWord("Description")]
        Description,

        [TradKeyWord("Nom")]
        Name,

        // The parts are matched on their assembly's sequences (FabTrolWorker.GetPartRow); no screen offers it (chosen value).
        Sequence = 3,
    }
}
