/*
 * Holds the import's settings as a LinkOptions subclass, which Import serializes, edits in its
 * options form and updates after runs. The fields start with defaults, and LastRun doubles as the
 * scheduling state that decides when the next run is due.
 */
using System;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Bit.IxveNia
{
    public class ImportStockOptions : LinkOptions
    {
        private string odbc = "Galileo ODBC";
		
        public string Odbc
        {
            get
            {
                return odbc;
            }
            set
            {
                odbc = value;
            }
        }

        private string bibliotheque = "GALDBINTREG@FMPROD";
		
        public string Library
        {
            get
            {
                return bibliotheque;
            }
            set
            {
                bibliotheque = value;
            }
        }

        /// <summary>
        /// Measured in minutes against TotalMinutes since LastRun; the default of 180 allows one
        /// scheduled run every three hours.
        /// </summary>
        private int interval = 180;

        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        /// <summary>
        /// Stays at DateTime.MinValue until a run is stamped, and Import treats that value as due
        /// at once.
        /// </summary>
        DateTime lastRun = DateTime.MinValue;

        public DateTime LastRun
        {
            get
            {
                return lastRun;
            }
            set
            {
                lastRun = value;
            }
        }

        private string directory = "";

        public string Directory
        {
            get
            {
                return directory;
            }
            set
            {
                directory = value;
            }
        }
    }

}
