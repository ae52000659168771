/*
 * Wraps a CNC postprocessor or transmission DLL file, exposing its file name, description, version
 * and link object, and lets the user edit its settings. OpenConfig turns an XML configuration into
 * a temporary INI file and has the DLL's own configuration routine edit it. It then reads the file
 * back into the same XML document and deletes it. Two wrappers are equal when their file names
 * match.
 */
using static ValvoNia.Base.DllImport.CncDll;
using ValvoNia.Base.DynamicDll;
using ValvoNia.Base.Ini;
using ValvoNia.UI.Remoting;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Cnc;
using System.IO;
using System;
using System.Xml;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Processes.Plm.Cnc
{
    /// <summary>
    /// T is the link object type the wrapper carries; subclasses supply Type.
    /// </summary>
    public abstract class CncDllFile<T> : ICncDllFile
        where T : ILinkObject
    {
        private CncDllFile()
        {
        }

        protected CncDllFile(CncDllType type, string fileName, string description, string version, T linkObject)
        {
            this.type = type;
            this.fileName = fileName;
            this.description = description;
            this.version = version;
            this.linkObject = linkObject;
        }

        /// <summary>
        /// Set at construction; OpenConfig tests this field, while its configuration calls use the
        /// abstract Type property.
        /// </summary>
        private CncDllType type;
        public abstract CncDllType Type
        {
            get;
        }

        private string fileName;
        public string FileName
        {
            get { return this.fileName; }
        }

        private string description;
        public string Description
        {
            get { return this.description; }
        }

        private string version;
        public string Version
        {
            get { return this.version; }
        }

        public string Libelle
        {
            get { return this.ToString(); }
        }

        public string FullName
        {
            get { return FileName; }
        }

        private T linkObject;
        public T LinkObject
        {
            get { return linkObject; }
        }

        ILinkObject ICncDllFile.LinkObject
        {
            get { return this.LinkObject; }
        }

        /// <summary>
        /// Equality uses only FileName, so wrappers of the same DLL file are equal even if
        /// description or version differ; null and non-ICncDllFile objects are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ICncDllFile cnc = obj as ICncDllFile;
            return cnc != null && this.FileName == cnc.FileName;
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.description))
                return string.Empty;
            else
                return this.description + lch.fc + version + lch.ng;
        }

        public void OpenConfig(XmlDocument xmlDocConfig, string cnc = null)
        {
            if (xmlDocConfig == null)
                xmlDocConfig = new XmlDocument();

            // A new GUID per call gives each call its own temporary INI file.
            string iniFileTemp = Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + lch.ln);

            // Other types are not configured; returning before the try means no temporary file is
            // ever created for them.
            if (this.type != CncDllType.Postpro && this.type != CncDllType.Transmission)
                return;

            try
            {
                IniFile ini = IniXmlManager.Open(xmlDocConfig);
                // A given CNC name is written into the INI before the DLL reads it.
                if (cnc != null)
                    ini.SetString(lch.lo, lch.an, cnc);
                ini.SaveAs(iniFileTemp);

                IDynamic cncDll = CncDynamic.Load(this.FileName);
                try
                {
                    // In a 64-bit process the call is wrapped in a RemotingFormInvok and run while
                    // a modal RemotingForm is shown; otherwise the DLL is called directly.
                    if (System.Environment.Is64BitProcess)
                    {
                        RemotingFormInvok<int> cncRemoting = new RemotingFormInvok<int>(
                            () =>
                            {
                                if (this.Type == CncDllType.Postpro)
                                    cncDll.ConfigPostpro(iniFileTemp, lch.an);
                                else if (this.Type == CncDllType.Transmission)
                                    cncDll.ConfigTransmission(iniFileTemp, lch.an);
                                return 0;
                            });

                        using (RemotingForm remotingForm = new RemotingForm())
                        {
                            remotingForm.ShowDialog(cncRemoting);
                        }
                    }
                    else
                    {
                        if (this.Type == CncDllType.Postpro)
                            cncDll.ConfigPostpro(iniFileTemp, lch.an);
                        else if (this.Type == CncDllType.Transmission)
                            cncDll.ConfigTransmission(iniFileTemp, lch.an);
                    }
                }
                finally
                {
                    // The loaded DLL is disposed even when the configuration call throws.
                    if (cncDll != null)
                        cncDll.Dispose();
                }

                // The DLL has edited the temporary file; it is reread without trimming values and
                // written into the passed XML document, so the caller sees the edits in place.
                ini = new IniFile();
                ini.Open(iniFileTemp, TrimValueStyle.NONE);
                IniXmlManager.SaveIn(ini, xmlDocConfig);
            }
            finally
            {
                // Runs on success and on failure, so the temporary INI does not outlive the call.
                if (File.Exists(iniFileTemp))
                    File.Delete(iniFileTemp);
            }
        }
    }
}
