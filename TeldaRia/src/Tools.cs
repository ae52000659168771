/*
 * Holds default WCF and SignalR port numbers and a service sub-path, plus an unhandled-exception
 * handler that logs a report and appends it to a file under the ApplicationData folder. The rest
 * shapes WSDL for WCF services. Methods carry OperationHiddenInWsdlAttribute as a marker.
 * OperationsHiddenInWsdlExportExtensionAttribute collects the names of marked operations in
 * ApplyDispatchBehavior, and later, in ExportEndpoint, strips those operations from every
 * generated WSDL document, along with their messages and SOAP header messages. That export relies
 * on ApplyDispatchBehavior having run first, since an empty name list removes nothing.
 * WsdlHideBehavior instead drops every generated WSDL document that contains at least one binding.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.IO;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Xml;
using System.Web.Services.Description;
using ServiceDescription = System.Web.Services.Description.ServiceDescription;
using Binding = System.Web.Services.Description.Binding;

namespace TeldaRia
{
    public static class Tools
    {
        #region Public Const Values
        /// <summary>
        /// This is the integer value of the default port number used with the WCF services.
        /// The value here is 8001
        /// Please see also; DefaultSignalRPortNumber
        /// </summary>
        public const int DefaultPortNumber = 8001;

        /// <summary>
        /// This is the integer value of the default port number used with SignalR.
        /// The value here is 7001
        /// Please see also; DefaultPortNumber
        /// </summary>
        public const int DefaultSignalRPortNumber = 7001;

        /// <summary>
        /// This is the string value of the default sub-path used for this service, when using 
        /// HTTP or WebsocketHTTP as the binding.
        /// The value is 'SelbeRel'
        /// 
        /// So the default base service would be-
        /// "localhost/SelbeRel"
        /// 
        /// So you could call the service on-
        /// "localhost/SelbeRel/FeedbackService/FeedbackService"
        /// </summary>
        public const string DefaultServiceSubPath = "SelbeRel";
        #endregion

        #region Unhandled Exception Handler

        public static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            StringBuilder xErrorMessage = new StringBuilder();

            // Report the problem
            string appName = ValvoNia.Base.Variables.AppName;
            AppDomain appDomain = sender as AppDomain;
            if (appDomain != null)
            {
                // Only when the sender is a different AppDomain than the current one is the name
                // replaced by a formatted text holding that domain's id and friendly name.
                if (appDomain.Id != AppDomain.CurrentDomain.Id)
                {
                    appName = string.Format(Text.CurrentDomainUnhandledException_ServicesDomainExternally0_1, appDomain.Id, appDomain.FriendlyName);
                }
            }

            Exception unhandled = (Exception)e.ExceptionObject;
            xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_ELog + DateTime.Now.ToString());
            xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_TheProblemWasEncountered0 + appName + ".");
            xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_WhileExecutingThePlugin1);
            xErrorMessage.AppendLine(unhandled.Message);

            // Only the first level of inner exception is reported; deeper inner exceptions are
            // left out.
            if (unhandled.InnerException != null)
            {
                xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_InnerExceptionFollows4);
                xErrorMessage.AppendLine(unhandled.InnerException.Message);
            }
            xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_ApplicationStackTrace);
            xErrorMessage.AppendLine(unhandled.StackTrace);

            #region Log
            // The report goes to the log and then an exception is always thrown, so the catch
            // block runs on every call. The file dump is therefore written even when logging
            // succeeds. If WriteLog itself throws, that exception reaches the catch instead of the
            // deliberate one.
            try
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, xErrorMessage.ToString(), appName, "");

                throw new Exception("Log exception report");
            }
            catch (Exception exc)
            {
                // The second log attempt sits inside its own empty catch so that a failing logger
                // cannot stop the file dump below.
                try
                {
                    xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_CannotBeLoggedTheExceptionWasA0 + exc.GetType().ToString());
                    ValvoNia.Base.Log.WriteLog(LogEventType.Error, Text.CurrentDomainUnhandledException_CannotBeLoggedTheExceptionWasA0 + exc.GetType().ToString(), appName, "");
                }
                catch { } // suppress -- worst case we get a TWS with no more information
                xErrorMessage.AppendLine(Text.CurrentDomainUnhandledException_ProductionDumpFile);
                xErrorMessage.AppendLine(exc.Message);

                // Write to a file
                if (!Directory.Exists(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Text.CurrentDomainUnhandledException_GrossErrorReports)))
                    Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Text.CurrentDomainUnhandledException_GrossErrorReports));
                // The writer is opened in append mode, so each report is added to the end of the
                // same dump file.
                using (StreamWriter xError = new StreamWriter(Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Text.CurrentDomainUnhandledException_GrossErrorReports), Text.CurrentDomainUnhandledException_ProductionDumpFile22), true))
                {
                    xError.WriteLine(xErrorMessage.ToString());
                    xError.Close();
                }
            }
            #endregion
        }
        #endregion
    }

    //==========================================
    // Attribute that can be applied to a method
    //==========================================

    [Serializable]
    class OperationHiddenInWsdlAttribute : Attribute
    {
    }

    // Export extension that reads the attribute from the operations and removes the corresponding operations and messages from wsdl

    [Serializable]
    class OperationsHiddenInWsdlExportExtensionAttribute : Attribute, System.ServiceModel.Description.IContractBehavior, System.ServiceModel.Description.IWsdlExportExtension
    {

        #region IContractBehavior Members

        /// <summary>
        /// Runs at dispatch setup and records the names of marked operations in _hidden for
        /// ExportEndpoint to use. Repeated calls append the names again; the duplicates do not
        /// change the results, because the names are only ever checked with Contains.
        /// </summary>
        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            //
            // collect hidden operations
            //
            foreach (OperationDescription operation in contractDescription.Operations)
            {
                // Prefer the sync method, but don't require that a sync method is defined.
                var method = operation.SyncMethod ?? operation.BeginMethod;
                if (method != null)
                {
                    if (Attribute.IsDefined(method, typeof(OperationHiddenInWsdlAttribute)))
                    {
                        _hidden.Add(operation.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The remaining IContractBehavior members do nothing; the attribute hooks dispatch only to
        /// gather names.
        /// </summary>
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {

        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {

        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {

        }
        #endregion


        #region IWsdlExportExtension Members

        /// <summary>
        /// Order matters: removing port type operations yields their message names, and removing
        /// binding operations yields their header message names. Both lists then feed message
        /// removal, and the header list also drives extension cleanup.
        /// </summary>
        public void ExportEndpoint(WsdlExporter exporter, WsdlEndpointConversionContext context)
        {

            foreach (ServiceDescription wsdlDocument in exporter.GeneratedWsdlDocuments)
            {

                // When no operation is marked, the documents are left untouched.
                if (_hidden.Count > 0)
                {
                    List<string> messageReferences;
                    List<string> headerReferences;

                    _RemovePortOperations(wsdlDocument, _hidden, out messageReferences);
                    _RemoveBindings(wsdlDocument, _hidden, out headerReferences);
                    _RemoveMessages(wsdlDocument, messageReferences);
                    _RemoveMessages(wsdlDocument, headerReferences);
                    _CleanupExtensions(wsdlDocument, headerReferences);
                }
            }
        }

        /// <summary>
        /// All removal happens at endpoint export; the contract export step adds nothing.
        /// </summary>
        public void ExportContract(WsdlExporter exporter, WsdlContractConversionContext context)
        {

        }

        /// <summary>
        /// Operation names filled by ApplyDispatchBehavior and read by ExportEndpoint. The list is
        /// never cleared, so it lasts as long as the attribute instance.
        /// </summary>
        private List<string> _hidden = new List<string>();

        // Filters away unused operations from all port types in the service description
        private void _RemovePortOperations(ServiceDescription wsdlServiceDescription, List<string> removeOperations, out List<string> messageReferences)
        {

            messageReferences = new List<string>();

            foreach (PortType portType in wsdlServiceDescription.PortTypes)
            {
                // The loop runs backwards so RemoveAt never shifts indices not yet visited. For
                // example, removing index 2 of 4 leaves indices 0 and 1 where they were.
                for (int i = portType.Operations.Count - 1; i >= 0; i--)
                {
                    if (removeOperations.Contains(portType.Operations[i].Name))
                    {

                        foreach (OperationMessage opMessage in portType.Operations[i].Messages)
                        {
                            // Only the local part of the message's qualified name is kept, because
                            // that is what _RemoveMessages compares against Message.Name.
                            messageReferences.Add(opMessage.Message.Name);
                        }

                        portType.Operations.RemoveAt(i);
                    }
                }
            }
        }

        // Filters away unused binding operations from the service description and collects their header messages
        private void _RemoveBindings(ServiceDescription wsdlServiceDescription, List<string> removedOperations, out List<string> messageHeaderReferences)
        {

            messageHeaderReferences = new List<string>();

            foreach (Binding wsdlBinding in wsdlServiceDescription.Bindings)
            {
                for (int i = wsdlBinding.Operations.Count - 1; i >= 0; i--)
                {

                    // Binding operations are matched by name alone, so all operations sharing a
                    // hidden name are removed.
                    if (removedOperations.Contains(wsdlBinding.Operations[i].Name))
                    {

                        // At most one header name is taken from the input and one from the output,
                        // which gives up to two per removed operation.
                        string soapHeaderInput = _FindSoapHeaderReference(wsdlBinding.Operations[i].Input);
                        if (soapHeaderInput != null)
                        {
                            messageHeaderReferences.Add(soapHeaderInput);
                        }

                        string soapHeaderOutput = _FindSoapHeaderReference(wsdlBinding.Operations[i].Output);
                        if (soapHeaderOutput != null)
                        {
                            messageHeaderReferences.Add(soapHeaderOutput);
                        }

                        wsdlBinding.Operations.RemoveAt(i);
                    }
                }
            }
        }

        // Find the SOAP:Header references to remove
        private static string _FindSoapHeaderReference(MessageBinding opBinding)
        {
            // Only message references with this prefix are returned. A header qualified with any
            // other prefix yields null and is not removed.
            const string tnsPrefix = "tns:";

            // Every extension is inspected; the first soap:header found is used.
            if (opBinding == null || opBinding.Extensions == null || opBinding.Extensions.Count <= 0)
                return null;

            foreach (object extension in opBinding.Extensions)
            {
                XmlElement soapHeader = extension as XmlElement;
                // Only the SOAP 1.1 binding namespace is matched, so soap12 header elements are
                // passed over.
                if (soapHeader != null && soapHeader.LocalName == "header"
                && soapHeader.NamespaceURI == "http://schemas.xmlsoap.org/wsdl/soap/")
                {
                    XmlAttribute messageAttr = soapHeader.Attributes["message"];
                    if (messageAttr != null)
                    {
                        string qname = messageAttr.Value;
                        // For example, "tns:AuthHeader" gives "AuthHeader", the name used later
                        // for message lookup.
                        if (qname.StartsWith(tnsPrefix))
                            return qname.Substring(tnsPrefix.Length);
                    }
                }
            }
            // Null here means no removable header was found, and the caller then adds nothing.
            return null;
        }

        // Remove the messages of the removed operations from the service description
        private void _RemoveMessages(ServiceDescription wsdlServiceDescription, List<string> messageReferences)
        {
            int wsdlMessageCount = wsdlServiceDescription.Messages.Count;
            for (int i = wsdlMessageCount - 1; i >= 0; i--)
            {
                // An empty or duplicate-filled reference list is harmless: nothing matches, or a
                // message is removed once.
                if (messageReferences.Contains(wsdlServiceDescription.Messages[i].Name))
                {
                    wsdlServiceDescription.Messages.RemoveAt(i);
                }
            }
        }

        // Remove references to the SOAP header after the headers are removed from the service description
        private static void _CleanupExtensions(ServiceDescription wsdlServiceDescription, List<string> removedMessages)
        {
            // Iterating backwards keeps RemoveAt from disturbing unvisited entries. Extensions
            // that are not XML elements are skipped.
            for (var i = wsdlServiceDescription.Extensions.Count - 1; i >= 0; i--)
            {
                var headerElement = wsdlServiceDescription.Extensions[i] as XmlElement;

                if (headerElement == null)
                    continue;
                if (headerElement.LocalName != "binding")
                    continue;
                if (headerElement.NamespaceURI != "http://schemas.xmlsoap.org/wsdl/soap/")
                    continue;

                var transportAttribute = headerElement.Attributes["transport"];
                if (transportAttribute == null)
                    continue;

                // A soap:binding extension is removed when its transport attribute value equals
                // one of the removed header message names.
                if (removedMessages.Contains(transportAttribute.Value))
                {
                    wsdlServiceDescription.Extensions.RemoveAt(i);
                }
            }
        }

        #endregion

    }

    //==========
    // Behavior
    //==========

    public class WsdlHideBehavior : IWsdlExportExtension, IEndpointBehavior
    {

        #region IWsdlExportExtension Members

        public void ExportContract(WsdlExporter exporter, WsdlContractConversionContext context)
        {

        }

        /// <summary>
        /// Each pass finds the first generated document that has any binding and removes it, then
        /// starts the enumeration over. The collection cannot change while a foreach is walking it,
        /// hence the restart. The loop ends once no remaining document has a binding; documents
        /// without bindings stay.
        /// </summary>
        public void ExportEndpoint(WsdlExporter exporter, WsdlEndpointConversionContext context)
        {
            while (true)
            {
                ServiceDescription toRemove = null;

                foreach (ServiceDescription wsdlDocument in exporter.GeneratedWsdlDocuments)
                {
                    if (wsdlDocument.Bindings.Count > 0)
                    {
                        toRemove = wsdlDocument;
                        break;
                    }
                }
                if (toRemove == null)
                {
                    break;
                }
                // Exactly one document is removed per pass, so the number of passes is one more
                // than the number of documents with bindings.
                exporter.GeneratedWsdlDocuments.Remove(toRemove);
            }
        }

        #endregion

        #region IEndpointBehavior Members

        /// <summary>
        /// The IEndpointBehavior members do nothing; the behavior acts only through WSDL export.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {

        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {

        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {

        }

        public void Validate(ServiceEndpoint endpoint)
        {

        }
        #endregion
    }
}
