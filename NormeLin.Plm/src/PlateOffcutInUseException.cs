/*
 * Raised when a plate offcut is still used in nestings, appending the given list of nesting
 * references to the message.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;

namespace NormeLin.Plm
{
    public class PlateOffcutInUseException : BaseException
    {
        public PlateOffcutInUseException(string nesBonList) : base(null, Traduction.TradWord("Chutes utilisée en nesting"), Traduction.TradWord("Cette chute est utilisée dans les nestings suivants") +" : " + nesBonList)
        {
        }
    }
}
