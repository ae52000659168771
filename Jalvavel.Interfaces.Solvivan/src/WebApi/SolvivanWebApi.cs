/*
 * Plugs a Web API into a link host: it reports the controller type, a display name and that
 * options exist, keeps its options object, serializes it to and from XML, shows it in an options
 * form and supplies an embedded PDF as documentation. The options field is shared by
 * DeserializeOptions, SetOptions, GetOptions, SerializeOptions and the dialog. ResponseData is a
 * two-field data contract, and TaskQueueDataClass pairs a stream with an action code.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.Http;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    public partial class SolvivanWebApi : ILinkWebApi, ILinkObject
    {
        public Type ControlerType
        {
            get { return typeof(PniController); }
        }
        private bool readOnly;
        /// <summary>
        /// Stays null until DeserializeOptions or a non-null SetOptions runs, so GetOptions,
        /// SerializeOptions and the dialog see null before then.
        /// </summary>
        private PniWebApiOptions options;

        public string Name
        {
            get { return "Fenretia Web API"; }
        }

        public Link_Row LinkRow { get; set; }

        public bool HasOptions { get { return true; } }

        public SolvivanWebApi()
        {

        }

        public bool CheckLicense()
        {
            return true;
        }

        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize<PniWebApiOptions>(xml);
            // A null result from deserialization is replaced with default options, so after this
            // method the field is never null.
            if (options == null) this.options = new PniWebApiOptions();
        }

        public LinkOptions GetOptions() { return options; }

        public string SerializeOptions() { return LinkDllLoader.Serialize(options); }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept.
            if (options != null)
            {
                var ops = options as PniWebApiOptions;
                // Only PniWebApiOptions are accepted; any other LinkOptions subtype is
                // rejected instead of being silently dropped.
                if (ops == null)
                    throw new ArgumentOutOfRangeException();

                this.options = ops;
            }
        }

        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense()) throw new ProtectException();
            DialogResult result = System.Windows.Forms.DialogResult.None;
            using (var manager = new FormOptionsManager(options, readOnly))
            {
                // Load is called before ShowDialog, and the using block disposes the form manager
                // once the dialog has closed.
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        public Stream GetDocStream()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The name must match the embedded resource exactly; GetManifestResourceStream returns
            // null when no such resource is embedded.
            return assembly.GetManifestResourceStream("Jalvavel.Interfaces.Solvivan.SolvivanWebApiAPI.pdf");
        }
    }

    #region internal class
    /// <summary>
    /// With these settings the serialized element is named Body and has no XML namespace, whatever
    /// the class name is.
    /// </summary>
    [DataContractAttribute(Name = "Body", Namespace = "")]
    public class ResponseData
    {
        private string id;
        private string result;

        [DataMemberAttribute]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMemberAttribute]
        public string Result
        {
            get { return result; }
            set { result = value; }
        }

        //constructors
        public ResponseData(string id, string result)
        {
            this.Id = id;
            this.Result = result;
        }
    }

    internal class TaskQueueDataClass
    {
        private Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiStream plmWebApiData;
        private int defaultActionCode;

        public Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiStream PlmWebApiData
        {
            get { return plmWebApiData; }
            set { plmWebApiData = value; }
        }

        public int DefaultActionCode
        {
            get { return defaultActionCode; }
            set { defaultActionCode = value; }
        }

        public TaskQueueDataClass()
        {
            this.PlmWebApiData = null;
            // A new instance starts with no stream and an action code of 8.
            this.DefaultActionCode = 8;
        }
    }
    #endregion
}
