/*
 * Serializable pairs used by ExportOptions that map a numeric workstation or employee id to a
 * station or employee name.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Feedback.Export
{
    [Serializable()]
    public class PriroBexWorkstation2SollaVioStation
    {
        public int WsId { get; set; }
        public bool EnableSave { get; set; }
        public string SollaVioStationName { get; set; }
    }

    [Serializable()]
    public class SpEmployee2FabsSuiteEmployee
    {
        public int EmpId { get; set; }
        public string SollaVioEmployeeName { get; set; }
    }
}
