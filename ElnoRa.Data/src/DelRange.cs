/*
 * Declares a void event-handler delegate taking a sender and a DelRangeEvent.
 */
using NormeLin;


namespace ElnoRa.Data
{
    public delegate void DelRangeEventHandler(object sender, DelRangeEvent e);
    
    
}
