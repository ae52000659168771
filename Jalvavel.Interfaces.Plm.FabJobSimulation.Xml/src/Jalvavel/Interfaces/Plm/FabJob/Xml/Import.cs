/*
 * Import is an import link with no options. It holds link data and a last-exception slot.
 * SetOptions, GetOptions, SerializeOptions, DeserializeOptions, ShowDialogOptions, CheckLicense
 * and ILinkImport.Run all throw NotImplementedException, so callers must not invoke them.
 * GetFileFilter returns an empty filter, and SingleFile and LookInSubFolders are both false.
 */
#region

using System;
using System.Windows.Forms;
using ValvoNia.Base.Tools;
using NormeLin.Base.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;

#endregion

namespace Jalvavel.Interfaces.Plm.FabJob.Xml
{
    public class Import : IFabJobSimulationImport
    {
        public bool HasOptions => false;

        private ILinkData m_LinkData;

        public ILinkData LinkData
        {
            set => m_LinkData = value;
            get => m_LinkData;
        }

        /// <summary>
        /// Throws ArgumentNullException both when LinkData is null and when it is some other
        /// ILinkData type, so a non-null wrong type is reported the same way as null.
        /// </summary>
        private Link_Row LinkDataTyped => LinkData is Link_Row ? (Link_Row)LinkData : throw new ArgumentNullException("UNABLE_TO_CAST_OBJECT");

        private Exception m_LastException = null;

        /// <summary>
        /// Starts null and can only be assigned from inside this class.
        /// </summary>
        public Exception LastException
        {
            get => m_LastException;
            private set => m_LastException = value;
        }

        public string Name => "STRING_SIMULATION_INTERFACE";

        public Import()
        {
        }

        public void SetOptions(LinkOptions options)
        {
            throw new NotImplementedException();
        }

        public LinkOptions GetOptions()
        {
            throw new NotImplementedException();
        }

        public string SerializeOptions()
        {
            throw new NotImplementedException();
        }

        public void DeserializeOptions(string xml)
        {
            throw new NotImplementedException();
        }

        public DialogResult ShowDialogOptions()
        {
            throw new NotImplementedException();
        }

        public bool CheckLicense()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// ILinkImport reference; it throws there too.
        /// </summary>
        void ILinkImport.Run(string[] filePath, ILinkImportParameters parameters)
        {
            throw new NotImplementedException();
        }

        string ILinkImport.GetFileFilter()
        {
            return "";
        }

        bool ILinkImport.SingleFile => false;

        public bool LookInSubFolders => false;
    }
}
