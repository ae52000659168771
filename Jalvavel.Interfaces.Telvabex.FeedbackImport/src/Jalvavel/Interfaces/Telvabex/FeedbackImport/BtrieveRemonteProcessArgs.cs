/*
 * Holds the import inputs: owning company id, source file path and earliest record date, which
 * defaults to MinValue, meaning no cut-off.
 */
using System;
using Jalvavel.Processes;

namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{

    public class BtrieveRemonteProcessArgs
    {

        public int CompanyId { get; set; }
        public string RemonteFilePath { get; set; }
        public DateTime StartFrom { get; set; }

        public BtrieveRemonteProcessArgs()
        {
            StartFrom = DateTime.MinValue;
        }

    }

}
