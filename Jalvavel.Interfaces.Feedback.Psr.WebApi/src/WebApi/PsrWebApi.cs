/*
 * Describes the Psr web API link. It names PsrController as the controller type, holds the link's
 * PsrWebApiOptions, and returns an embedded XML documentation stream. The options wrap an
 * ExportOptions instance and forward three flags to it, so the web API and the exporter settings
 * stay in one object. Because CheckLicense here always returns true, ShowDialogOptions never
 * throws ProtectException.
 */
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using NormeLin.Base;
using Jalvavel.Processes.Api.Link;
using VelviLor;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Web.Http;
using System.Web;
using NormeLin.Base.Link;
using ValvoNia.Base;
using Jalvavel.Processes.Plm.Psr;
using Swashbuckle.Application;
using System.Reflection;

namespace Jalvavel.Interfaces.Feedback.Psr.WebApi
{
    public partial class PsrWebApi : ILinkWebApi
    {
        #region Fields
        private bool readOnly = false;
        private PsrWebApiOptions options = null;
        private Link_Row linkRow = null;
        #endregion Fields

        #region Constructors
        public PsrWebApi()
        {

        }
        #endregion Costructors

        #region Properties
        public Type ControlerType
        {
            get { return typeof(PsrController); }
        }
        public string Name
        {
            get { return "Psr"; }
        }
        public Link_Row LinkRow
        {
            get { return linkRow; }
            set { linkRow = value; }
        }
    
    
        public bool HasOptions
        {
            get{ return true; }
        }
        #endregion Properties

        #region Methods

       
        /// <summary>
        /// Unconditionally true, so license checks against this link always pass.
        /// </summary>
        public bool CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// When Deserialize returns null, default options with a fresh nested ExportOptions are
        /// used.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize<PsrWebApiOptions>(xml);
            if (options == null)
            {
                options = new PsrWebApiOptions();
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// A null argument keeps the current options; a value of another type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var opt = options as PsrWebApiOptions;
                if (opt == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = opt;
            }
        }

        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }

            var result = System.Windows.Forms.DialogResult.None;
            using (var form = new FormOptionsManager(this.options, readOnly))
            {
                form.Load();
                result = form.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// The name has to match the embedded resource exactly; GetManifestResourceStream returns
        /// null when no resource has that name.
        /// </summary>
        public System.IO.Stream GetDocStream()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("Jalvavel.Interfaces.Feedback.Psr.WebApi.Doc.xml");
        }

        #endregion Methods
    }
    [Serializable]
    public class PsrWebApiOptions : LinkOptions
    {
        /// <summary>
        /// Created in the constructor. The forwarding properties below read through it, so
        /// assigning null to ExportOptions makes them throw NullReferenceException.
        /// </summary>
        private Export.ExportOptions exportOptions= null;
        public Export.ExportOptions ExportOptions
        {
            get { return exportOptions; }
            set { exportOptions = value; }
        }
        /// <summary>
        /// These forward to the nested ExportOptions, so a change made through either object shows
        /// up in the other.
        /// </summary>
        public bool ExportAllBar
        {
            get{ return exportOptions.ExportAllBar; }
            set{  exportOptions.ExportAllBar = value; }
        }
        public bool ExportBundle
        {
            get{ return exportOptions.ExportBundle; }
            set{  exportOptions.ExportBundle = value; }
        }
        public bool CreateWebLog
        {
            get { return exportOptions.CreateWebLog; }
            set { exportOptions.CreateWebLog = value; }
        }
        public PsrWebApiOptions()
        {
            exportOptions = new Export.ExportOptions();
        }
    }
}
