/*
 * Holds the settings for an export run: two last-processed feedback ids, a flag for saving when
 * empty, a host, port and URL name, and two waste amounts. It extends LinkOptions and is marked
 * serializable. Each property reads and writes its private field directly, with no checks.
 */
using System;
using Newtonsoft.Json;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Cymerel.Export
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// Neither id has an initializer, so both start at zero until set.
        /// </summary>
        private int lastProcessedFeedbackId;
        private int lastProcessedPartFeedbackId;
        private bool saveIfEmpty;

        public int LastProcessedFeedbackId
        {
            get { return lastProcessedFeedbackId; }
            set { lastProcessedFeedbackId = value; }
        }

        public int LastProcessedPartFeedbackId
        {
            get { return lastProcessedPartFeedbackId; }
            set { lastProcessedPartFeedbackId = value; }
        }

        public string UrlName
        {
            get { return urlName; }
            set { urlName = value; }
        }

        public string PlmPc
        {
            get { return plmPc; }
            set { plmPc = value; }
        }

        public int PlmPort
        {
            get { return plmPort; }
            set { plmPort = value; }
        }

        public bool SaveIfEmpty
        {
            get { return saveIfEmpty; }
            set { saveIfEmpty = value; }
        }

        /// <summary>
        /// These initializers only give defaults to a newly constructed instance; the setters
        /// replace them without range checks, so a zero or negative port or waste value is stored
        /// as given.
        /// </summary>
        private string plmPc = "plmsql.example";
        
        private int plmPort = 8001;
        private string urlName = "AUTO_GLAS_PARTS";
        private double wasteBeams = 1500;
        private double wasteTubes = 50;

        public double WasteBeams
        {
            get { return wasteBeams; }
            set { wasteBeams = value; }
        }

        public double WasteTubes
        {
            get { return wasteTubes; }
            set { wasteTubes = value; }
        }
    }
}
