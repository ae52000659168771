/*
 * Groups the settings for a DSTV export link: DSTV export settings, auto-marking settings and
 * nibbling settings, on top of the link-level options inherited from LinkOptions. Each property
 * simply stores what it is given, including null.
 */
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Cad.Dstv.Export;
using System;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Nibbling;
namespace Jalvavel.Interfaces.Plm.Dstv.Export
{
    /// <summary>
    /// Runtime serialization also writes out the three backing fields, so their types must be
    /// serializable as well.
    /// </summary>
    [Serializable()]
    public class ExportOptions : LinkOptions
    {
        private DstvExportOptions export;
        public DstvExportOptions Export
        {
            get
            {
                return export;

            }
            set
            {
                export = value;
            }
        }

        private Options autoMarkOptions;
        public Options AutoMarkOptions
        {
            get
            {
                return autoMarkOptions;

            }
            set
            {
                autoMarkOptions = value;
            }
        }

        private NibblingOptions nibblingOptions;
        public NibblingOptions NibblingOptions
        {
            get
            {
                return nibblingOptions;

            }
            set
            {
                nibblingOptions = value;
            }
        }

        /// <summary>
        /// Gives each property a fresh default instance, so a new object never starts with a null
        /// setting.
        /// </summary>
        public ExportOptions()
            : base()
        {
            Export = new DstvExportOptions();
            AutoMarkOptions = new Options();
            NibblingOptions = new NibblingOptions();
        }
    }
}
