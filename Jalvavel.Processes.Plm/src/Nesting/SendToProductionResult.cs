/*
 * Holds the fabjob row that a send-to-production run ended with and any exceptions it collected;
 * PrepareSendToProduction assigns Exceptions only when some occurred.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm.Fabjob;

// ReSharper disable once CheckNamespace
namespace Jalvavel.Processes.Plm.Nesting
{
    public class SendToProductionResult
    {
        public Fabjob_Row FabjobRow { get; private set; }
        public List<Exception> Exceptions { get; set; }

        public SendToProductionResult(Fabjob_Row fabjobRow)
        {
            FabjobRow = fabjobRow;
        }
        
    }
}
