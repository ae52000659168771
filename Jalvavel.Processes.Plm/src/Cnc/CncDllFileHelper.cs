/*
 * Locates CNC DLLs in the machine folder and opens their option dialogs for a workstation row. A
 * name is first probed with the legacy dynamic loader and, if that yields nothing, with the link
 * DLL loader, whose first postprocessor or transmission link object becomes the wrapper's link
 * object. Loading failures return null rather than throwing. The two option methods read the row's
 * stored options, let the chosen DLL edit them and write them back, keeping postprocessor and
 * transmission options in step; exceptions there are shown in a message box.
 */
using static ValvoNia.Base.DllImport.CncDll;
using ValvoNia.Base;
using ValvoNia.Base.DynamicDll;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ValvoNia.UI.Remoting;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Cnc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Jalvavel.Processes.Api.Link;
using ElnoRa.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm.Cnc
{
    public static class CncDllFileHelper 
    {
        public const string ConfigSection = "Config";

        /// <summary>
        /// Returns default(T) when no DLL is found and throws InvalidCastException when one is
        /// found but is not a T, so callers can tell a missing DLL from one of the wrong kind.
        /// </summary>
        public static T GetDllFromName<T>(string dllName) where T : ICncDllFile
        {
            ICncDllFile cncDllFile = GetDllFromName(dllName);
            if (cncDllFile != null)
            {
                if (cncDllFile is T)
                {
                    return (T)cncDllFile;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            return default(T);
        }

        /// <summary>
        /// Same lookup and same outcomes as GetDllFromName&lt;T&gt;.
        /// </summary>
        public static T GetDllFromLinkRow<T>(string dllName) where T : ICncDllFile
        {
            ICncDllFile cncDllFile = GetDllFromName(dllName);
            if (cncDllFile != null)
            {
                if (cncDllFile is T)
                {
                    return (T)cncDllFile;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            return default(T);
        }

        /// <summary>
        /// The name is resolved against MachineFolder; the legacy loader is tried first, so a file
        /// both loaders accept is wrapped as the legacy kind.
        /// </summary>
        public static ICncDllFile GetDllFromName(string dllName)
        {
            ICncDllFile cncDllFile = GetDllFromFile(Path.Combine(ValvoNia.Base.Variables.MachineFolder, dllName));
            if (cncDllFile == null)
                cncDllFile = GetDllFromFileNew(Path.Combine(ValvoNia.Base.Variables.MachineFolder, dllName));

            return cncDllFile;
        }

        public static ICncDllFile GetDllFromFile(string filePath)
        {
            try
            {
                using (IDynamic cncDynamic = CncDynamic.Load(filePath))
                {
                    // Stays Null unless the DLL loads and reports a role; a DLL reporting both
                    // roles becomes a postprocessor because IsPostpro is tested first.
                    CncDllType type = CncDllType.Null;
                    if (cncDynamic.Loaded)
                    {
                        if (cncDynamic.IsPostpro)
                        {
                            type = CncDllType.Postpro;
                        }
                        else if (cncDynamic.IsTransmission)
                        {
                            type = CncDllType.Transmission;
                        }
                    }
                    if (type != CncDllType.Null)
                    {
                        FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(filePath);
                        string name = Path.GetFileName(filePath);
                        string desc = null;
                        // The description comes from the file's version resource, passed through
                        // Traduction.TradWord; the version is the resource's file version string.
                        desc = Traduction.TradWord(fileVersion.FileDescription);
                        string version = fileVersion.FileVersion;
                        switch (type)
                        {
                            case CncDllType.Postpro:
                                return new CncDllFilePostproOld(name, desc, version);

                            case CncDllType.Transmission:
                                return new CncDllFileTransmissionOld(name, desc, version);
                        }
                        throw new InvalidOperationException(lch.cc);
                    }
                    else
                        return null;
                }
            }
            catch
            {
                // Any exception yields null, which lets GetDllFromName fall through to the link
                // loader.
                return null;
            }
        }

        /// <summary>
        /// Shared type filter, filled on the first GetDllFromFileNew call and reused afterwards; it
        /// is refilled only if found empty, and anything added elsewhere also widens the filter.
        /// </summary>
        public static List<LinkType> lnkTypes = new List<LinkType>();
        
        public static ICncDllFile GetDllFromFileNew(string filePath)
        {
            if (lnkTypes.Count == 0)
            {
                lnkTypes.Add(LinkType.PostPro);
                lnkTypes.Add(LinkType.Transmission);
            }

            try
            {
                LinkDllLoader ldl = LinkDllLoader.GetDllLoader(filePath);

                if (ldl == null) return null;

                // Only link objects of the filtered types are requested; a null or empty result
                // means the DLL offers neither role.
                var linkObjects = ldl.LinkObjectCollection.GetItems(lnkTypes);

                if (linkObjects == null) return null;
                if (linkObjects.Length == 0) return null;

                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(filePath);
                string name = Path.GetFileName(filePath);
                string desc = Traduction.TradWord(fileVersion.FileDescription);
                string version = fileVersion.FileVersion;

                ILinkPostPro lnkPostpro = null;
                int i = 0;

                // Returns on the first postprocessor or transmission object in array order; for
                // example items [Transmission, PostPro] give a transmission wrapper.
                while (i < linkObjects.Length)
                {
                    var linkObj = linkObjects[i];
                    if (linkObj.Type == ValvoNia.Base.Enums.LinkType.PostPro)
                    {
                        // The instance is cast to the role interface; if the cast fails, the catch
                        // turns the exception into null.
                        lnkPostpro = (ILinkPostPro)linkObj.GetInstance();
                        return new CncDllFilePostproNew(name, desc, version, lnkPostpro);
                    }
                    else if (linkObj.Type == ValvoNia.Base.Enums.LinkType.Transmission)
                    {
                        ILinkTransmission lnkTransmission = null;
                        lnkTransmission = (ILinkTransmission)linkObj.GetInstance();
                        return new CncDllFileTransmissionNew(name, desc, version, lnkTransmission);
                    }
                    i++;
                }
            }
            catch
            {
                return null;
            }
            // Reached only when no item matched either type.
            return null;
        }

        /// <summary>
        /// Ouvre l'interface de configuration des options de génération cnc.
        /// </summary>
        public static void OpenOptionsPostPro(Ws_Row wsRow, ICncDllFile cncDllFile, ICncDllFile cncDllFileTransmission, bool isReadOnly)
        {
            try
            {
                // Null wrappers or Null types do nothing. Legacy wrappers edit the XML options
                // through OpenConfig, with the row's WS_NAM as CNC name; link-based postprocessors
                // edit serialized options in their own dialog.
                if (cncDllFile != null
                    && cncDllFile.Type != CncDllType.Null)
                {
                    if (cncDllFile.Type == CncDllType.Postpro || cncDllFile.Type == CncDllType.Transmission)
                    {
                        XmlDocument xmlDocConfig = XmlHelper.GetXmlDocument(wsRow.WS_POSTPRO_OPT.ToString());

                        cncDllFile.OpenConfig(xmlDocConfig, wsRow.WS_NAM.ToString());
                        // The edited XML replaces the postprocessor options and is copied to the
                        // transmission options only when the transmission wrapper is a legacy
                        // transmission, so both columns then hold the same settings.
                        wsRow.WS_POSTPRO_OPT = XmlHelper.SetXmlDocument(xmlDocConfig);

                        if (cncDllFileTransmission != null && cncDllFileTransmission.Type == CncDllType.Transmission)
                        {
                            wsRow.WS_TRANS_OPT = XmlHelper.SetXmlDocument(xmlDocConfig);
                        }

                    }
                    else if (cncDllFile.Type == CncDllType.PostproNew)
                    {
                        // Without a link object there is nothing to configure and the row stays
                        // unchanged.
                        if (cncDllFile.LinkObject == null)
                            return;

                        string serializedConfig = Convert.ToString(wsRow.WS_POSTPRO_OPT);

                        cncDllFile.LinkObject.DeserializeOptions(serializedConfig);

                        // Read-only mode reaches only link objects implementing SOLVEVANReadOnly;
                        // isReadOnly has no effect on the legacy branch.
                        if (cncDllFile.LinkObject is SOLVEVANReadOnly isReadOly)
                            isReadOly.SetReadOnly(isReadOnly);


                        // Options are written back only on OK; cancelling leaves WS_POSTPRO_OPT
                        // unchanged.
                        if (cncDllFile.LinkObject.ShowDialogOptions() == DialogResult.OK)
                        {
                            wsRow.WS_POSTPRO_OPT = cncDllFile.LinkObject.SerializeOptions();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are shown to the user and not rethrown.
                ElnoRa.MessageBox.Show(exc);
            }
        }

        /// <summary>
        /// Ouvre l'interface de configuration des options de transmission cnc.
        /// </summary>
        public static void OpenOptionsTransmission(Ws_Row wsRow, ICncDllFile cncDllFile, ICncDllFile cncDllFilePostPro, bool isReadOnly)
        {
            try
            {
                // Mirrors OpenOptionsPostPro, except that link-based transmissions start from
                // WS_TRANS_OPT instead of the postprocessor options.
                if (cncDllFile != null
                    && cncDllFile.Type != CncDllType.Null)
                {
                    if (cncDllFile.Type == CncDllType.Postpro || cncDllFile.Type == CncDllType.Transmission)
                    {
                        XmlDocument xml = XmlHelper.GetXmlDocument(wsRow.WS_POSTPRO_OPT.ToString());
                        // Paramétrage des réglages de la transmission liés au paramétrage de Postpro    
                        cncDllFile.OpenConfig(xml);
                        // No CNC name is passed here, unlike OpenOptionsPostPro; the edited XML
                        // goes into both columns so the two settings stay identical.
                        wsRow.WS_POSTPRO_OPT = XmlHelper.SetXmlDocument(xml);
                        wsRow.WS_TRANS_OPT = XmlHelper.SetXmlDocument(xml);
                    }
                    else if (cncDllFile.Type == CncDllType.TransmissionNew)
                    {
                        if (cncDllFile.LinkObject == null)
                            return;

                        string serializedConfig = Convert.ToString(wsRow.WS_TRANS_OPT);

                        cncDllFile.LinkObject.DeserializeOptions(serializedConfig);

                        if (cncDllFile.LinkObject is SOLVEVANReadOnly isReadOly)
                            isReadOly.SetReadOnly(isReadOnly);

                        // On OK the new transmission options are saved first, then legacy
                        // postprocessor options are adjusted to match them.
                        if (cncDllFile.LinkObject.ShowDialogOptions() == DialogResult.OK)
                        {
                            wsRow.WS_TRANS_OPT = cncDllFile.LinkObject.SerializeOptions();

                            // Mettre les réglages de postpro à jour selon les réglages de transmission
                            if (cncDllFilePostPro.Type == CncDllType.Postpro)
                            {
                                // The postprocessor XML is loaded as INI so that transmission
                                // options implementing ITransmissionCompatibility can rewrite the
                                // affected keys; otherwise the XML is saved back unchanged.
                                XmlDocument xml = XmlHelper.GetXmlDocument(wsRow.WS_POSTPRO_OPT.ToString());

                                IniFile iniTemp = IniXmlManager.Open(xml);

                                string serializedTransConfig = Convert.ToString(wsRow.WS_TRANS_OPT);

                                ITransmissionCompatibility trmCompt = cncDllFile.LinkObject.GetOptions() as ITransmissionCompatibility;
                                if (trmCompt != null)
                                {
                                    trmCompt.SetCompatibility(iniTemp);
                                }

                                IniXmlManager.SaveIn(iniTemp, xml);

                                wsRow.WS_POSTPRO_OPT = XmlHelper.SetXmlDocument(xml);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ElnoRa.MessageBox.Show(exc);
            }

        }
    }
}
