/*
 * Lets forms select or filter content in a Tekla model by project, phase, assembly and part names,
 * with each call reduced to a bool. LoadLibrary has to succeed first: it stores the loaded
 * application and gives it the worker form value. Each other method checks that the stored
 * application is non-null and reports Connected, and returns false without calling it otherwise.
 * It then casts the application to ITeklaLink, calls the matching operation and turns the returned
 * status into true or false. For some failure statuses it first shows a translated error box, and
 * any status a method does not list as a failure counts as success.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;
using NormeLin.Plm;
using NormeLin.Base;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Data;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Tekla.TeklaLink
{
    public class TeklaLinkManager : TeklaManager
    {
        #region Constructors

        /// <summary>
        /// Uses the TeklaLink application kind with no worker form argument.
        /// </summary>
        public TeklaLinkManager()
            : base(TeklaApplication.TeklaLink)
        {
        }

        /// <summary>
        /// The worker form goes to the base constructor, and LoadLibrary later assigns the
        /// bgwfTeklaLink value to the loaded application.
        /// </summary>
        public TeklaLinkManager(BackGroundWorkerForm bgwfTeklaLink)
            : base(TeklaApplication.TeklaLink, bgwfTeklaLink)
        {
        }

        #endregion

        #region Tekla methods

        /// <summary>
        /// Returns TeklaHelper's success flag unchanged. The stored application is replaced only
        /// when loading succeeds, so after a failure it keeps whatever it held before, possibly
        /// null, and the other methods then return false.
        /// </summary>
        public override bool LoadLibrary()
        {
            ITeklaApplication application = null;
            bool success = TeklaHelper.LoadLibrary(TeklaApplication.TeklaLink, out application);

            if (success)
            {
                // This cast throws InvalidCastException if the loaded object does not implement
                // ITeklaLink, so success depends on TeklaHelper returning that type for TeklaLink.
                this.application = (ITeklaLink)application;
                // Set on each successful load, so a freshly loaded application always carries this
                // manager's worker form value rather than none.
                this.application.BgwfApplication = this.bgwfTeklaLink;
            }

            return success;
        }

        /// <summary>
        /// Only SelectionError and Unknown give false here, with no message. Any other status
        /// returns true. For example, NotModelOpen matches no case, falls past the switch and
        /// yields true, unlike the phase, assembly and part selections.
        /// </summary>
        public bool SelectProjectByName(string projectName)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaSelectionStatus status = TeklaSelectionStatus.Unknown;

                // The cast is repeated on each call because the stored field is used through its
                // own declared type, and the link-specific operations need ITeklaLink.
                status = ((ITeklaLink)this.application).SelectModelByName(projectName);

                switch (status)
                {
                    case TeklaSelectionStatus.SelectionError:
                        return false;
                    case TeklaSelectionStatus.Unknown:
                        return false;
                }

                // Reached for every status the switch does not list, not only for an explicit
                // success value.
                return true;
            }

            // Not loaded or not connected gives false silently, so callers cannot tell it apart
            // from a failed selection.
            return false;
        }

        /// <summary>
        /// Mirrors SelectProjectByName with the filtering status: only FilteringError and Unknown
        /// give false, and every other status is treated as success without any message.
        /// </summary>
        public bool FilterModelByName(string projectName)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaFilteringStatus status = TeklaFilteringStatus.Unknown;

                status = ((ITeklaLink)this.application).FilterModelByName(projectName);

                switch (status)
                {
                    case TeklaFilteringStatus.FilteringError:
                        return false;
                    case TeklaFilteringStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes the drawingNames array through unchanged as the phase identifiers. NotModelOpen
        /// and InvalidModel each show a blocking error box before returning false, while
        /// SelectionError and Unknown fail silently.
        /// </summary>
        public bool SelectPhasesByNumber(string projectName, string[] drawingNames)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaSelectionStatus status = TeklaSelectionStatus.Unknown;

                status = ((ITeklaLink)this.application).SelectPhasesByNumber(projectName, drawingNames);

                switch (status)
                {
                    case TeklaSelectionStatus.NotModelOpen:
                        // The text goes through Traduction.TradWord for the user's language, while
                        // the title stays the fixed string "Erreur".
                        MessageBox.Show(Traduction.TradWord("You must open tekla to do this action"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaSelectionStatus.InvalidModel:
                        MessageBox.Show(Traduction.TradWord("You must open this project in tekla before"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaSelectionStatus.SelectionError:
                        return false;
                    case TeklaSelectionStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike SelectPhasesByNumber, only NotModelOpen shows a message here. NotModelOpen,
        /// FilteringError and Unknown give false, and any other filtering status returns true.
        /// </summary>
        public bool FilterPhasesByNumber(string projectName, string[] drawingNames)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaFilteringStatus status = TeklaFilteringStatus.Unknown;

                status = ((ITeklaLink)this.application).FilterPhasesByNumber(projectName, drawingNames);

                switch (status)
                {
                    case TeklaFilteringStatus.NotModelOpen:
                        MessageBox.Show(Traduction.TradWord("You must open tekla to do this action"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaFilteringStatus.FilteringError:
                        return false;
                    case TeklaFilteringStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Narrows a selection to one drawing's assemblies and handles statuses the same way as
        /// SelectPhasesByNumber. The two model-related statuses show an error box, and selection
        /// errors and Unknown return false silently.
        /// </summary>
        public bool SelectAssembliesByName(string projectName, string drawingName, string[] assemblyNames)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaSelectionStatus status = TeklaSelectionStatus.Unknown;

                status = ((ITeklaLink)this.application).SelectAssembliesByName(projectName, drawingName, assemblyNames);

                switch (status)
                {
                    case TeklaSelectionStatus.NotModelOpen:
                        MessageBox.Show(Traduction.TradWord("You must open tekla to do this action"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaSelectionStatus.InvalidModel:
                        MessageBox.Show(Traduction.TradWord("You must open this project in tekla before"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaSelectionStatus.SelectionError:
                        return false;
                    case TeklaSelectionStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Filtering counterpart of SelectAssembliesByName. Only NotModelOpen produces a message,
        /// and the other listed failures return false quietly.
        /// </summary>
        public bool FilterAssembliesByName(string projectName, string drawingName, string[] assemblyNames)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaFilteringStatus status = TeklaFilteringStatus.Unknown;

                status = ((ITeklaLink)this.application).FilterAssembliesByName(projectName, drawingName, assemblyNames);

                switch (status)
                {
                    case TeklaFilteringStatus.NotModelOpen:
                        MessageBox.Show(Traduction.TradWord("You must open tekla to do this action"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaFilteringStatus.FilteringError:
                        return false;
                    case TeklaFilteringStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Goes one level deeper, to the parts of one assembly in one drawing of the project. Its
        /// status handling matches SelectAssembliesByName, so an invalid model and a closed model
        /// are the only cases the user is told about.
        /// </summary>
        public bool SelectPartsByName(string projectName, string drawingName, string assemblyName, string[] partNames)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaSelectionStatus status = TeklaSelectionStatus.Unknown;

                status = ((ITeklaLink)this.application).SelectPartsByName(projectName, drawingName, assemblyName, partNames);

                switch (status)
                {
                    case TeklaSelectionStatus.NotModelOpen:
                        MessageBox.Show(Traduction.TradWord("You must open tekla to do this action"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaSelectionStatus.InvalidModel:
                        MessageBox.Show(Traduction.TradWord("You must open this project in tekla before"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaSelectionStatus.SelectionError:
                        return false;
                    case TeklaSelectionStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Filtering counterpart of SelectPartsByName with the same status mapping as the other
        /// filter methods: NotModelOpen warns the user, FilteringError and Unknown return false
        /// silently, and everything else returns true.
        /// </summary>
        public bool FilterPartsByName(string projectName, string drawingName, string assemblyName, string[] partNames)
        {
            if (this.application != null && this.application.ConnectionStatus == TeklaConnectionStatus.Connected)
            {
                TeklaFilteringStatus status = TeklaFilteringStatus.Unknown;

                status = ((ITeklaLink)this.application).FilterPartsByName(projectName, drawingName, assemblyName, partNames);

                switch (status)
                {
                    case TeklaFilteringStatus.NotModelOpen:
                        MessageBox.Show(Traduction.TradWord("You must open tekla to do this action"), "Erreur", SP_Message_Image.Error);

                        return false;
                    case TeklaFilteringStatus.FilteringError:
                        return false;
                    case TeklaFilteringStatus.Unknown:
                        return false;
                }

                return true;
            }

            return false;
        }

        #endregion
    }
}
