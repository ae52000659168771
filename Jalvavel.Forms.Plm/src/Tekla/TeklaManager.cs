/*
 * Holds the link to a Tekla application. A subclass must supply LoadLibrary and set the protected
 * application field, since nothing here assigns it. Connect, CheckModel and Show each first need
 * application to be non-null and its ConnectionStatus to be Connected; otherwise they return false
 * or do nothing. Connect also needs the global UseTeklaLink option and a TeklaVersion setting that
 * parses to the TeklaVersion enum.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Tekla;
using System;

namespace Jalvavel.Forms.Plm.Tekla
{
    public abstract class TeklaManager
    {
        protected TeklaApplication type;
        protected ITeklaApplication application;
        /// <summary>
        /// Stays null when the single-argument constructor is used.
        /// </summary>
        protected BackGroundWorkerForm bgwfTeklaLink;

        public TeklaApplication Type { get { return type; } }
        public ITeklaApplication Application { get { return application; } }
        public BackGroundWorkerForm BgwfTeklaLink { get { return bgwfTeklaLink; } }

        public abstract Boolean LoadLibrary();

        public TeklaManager(TeklaApplication type)
        {
            this.type = type;
        }

        public TeklaManager(TeklaApplication type, BackGroundWorkerForm bgwfTeklaLink)
        {
            this.type = type;
            this.bgwfTeklaLink = bgwfTeklaLink;
        }

        public virtual Boolean Connect()
        {
            Boolean IsConnected = false;

            // Any exception, including one from ConnectToApiManager, is swallowed and leaves
            // IsConnected false, so callers only ever see a false result.
            try
            {
                if (application != null && Variables.LocalSettings.GlobalOptions.UseTeklaLink == true)
                {
                    TeklaVersion TeklaVersion = default(TeklaVersion);

                    if (Enum.TryParse(Variables.LocalSettings.GlobalOptions.TeklaVersion, out TeklaVersion) == true)
                    {
                        if (application.ConnectionStatus == TeklaConnectionStatus.Connected)
                        {
                            application.ConnectToApiManager(TeklaVersion);
                            IsConnected = true;
                        }
                    }
                }
            }
            catch
            {

            }

            return IsConnected;
        }

        public virtual Boolean CheckModel(String modelName)
        {
            // The && chain short-circuits, so application.CheckModel runs only after the null and
            // connection checks pass.
            if (application != null && application.ConnectionStatus == TeklaConnectionStatus.Connected
                && application.CheckModel(modelName) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual void Show()
        {
            if (application != null && application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                application.ShowApiManager();
            }
        }
    }
}
