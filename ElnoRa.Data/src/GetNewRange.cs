/*
 * Declares a void event-handler delegate taking a sender and a GetNewRangeEvent.
 */
using NormeLin;

namespace ElnoRa.Data
{
    public delegate void GetNewRangeEventHandler(object sender, GetNewRangeEvent e);
    
    
}
