/*
 * Builds export records that pair a part row with its nest-detail row, and holds the export
 * options for a project export. The constructor creates default options. SetOptions and
 * DeserializeOptions replace them, and both keep a usable instance: SetOptions ignores null, and
 * deserialization falls back to defaults. The options dialog receives the current options and the
 * read-only flag. Each DprFile looks up its project name and profile thickness once, when it is
 * constructed, and exposes the remaining values as properties that are computed on every read.
 */
using Controls = ElnoRa;
using Core = ValvoNia;
using Data = NormeLin;
namespace Jalvavel.Interfaces.Bit.DprExport
{
    using Processes.Api.Link;
    using Processes.Api.Model.Link;
    using Processes.Base.Link;
    using Core.Base.Extensions;
    using Data.Base.Project;
    using Data.Base.Profile;
    using Forms;
    using Processes;
    using VelviLor;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Core.Base.WorkstationType;
    using Core.Base.Tools;
    using System.Collections.Generic;
    using Data.Plm.Nestdet;
    using Data.Plm.Ws;
    using Data.Plm.Part;
    using Core.Base.Attributes;

    [LinkObjectInfo(LinkObjectInfoAttribute.ProjectObjectTypeLocal.None)]
    public partial class Export : IProjectExport
    {
        #region DprFile

        /// <summary>
        /// Combines one part row with its nest-detail row. The project and profile tables are only
        /// searched in the constructor; the row fields are read later through the properties.
        /// </summary>
        private class DprFile
        {
            Data.Plm.Part.Part_Row partRow;
            Data.Plm.Nestdet.Nestdet_Row nestdetRow;
            string cOM_NAM = string.Empty;
            string thickness = string.Empty;

            public DprFile(Data.Plm.Part.Part_Row partRow, Data.Plm.Nestdet.Nestdet_Row nestdetRow, Data.Base.Project.Project_Table projectTable,
                Data.Base.Profile.Profile_Table profileTable)
            {
                this.partRow = partRow;
                this.nestdetRow = nestdetRow;
                // Both COM_ID values are converted with ToInt32 before they are compared, so the
                // column types do not have to match. The name is trimmed here and passed through
                // ReplaceInvalidFileChars later, on each read of COM_NAM.
                cOM_NAM = projectTable.FirstOrDefault(x => x.COM_ID.ToInt32() == partRow.COM_ID.ToInt32()).COM_NAM.ToString().ToTrim();
                // Thickness is the PRF_A value of the profile whose PRF_ID matches the part. It is
                // stored as text and returned unchanged by Thickness.
                thickness = profileTable.FirstOrDefault(x => x.PRF_ID.ToInt32() == partRow.PRF_ID.ToInt32()).PRF_A.ToString();
            }

            public int PCE_ID { get { return partRow.PCE_ID.ToInt32(); } }
            /// <summary>
            /// Each read trims the raw part name and then applies ReplaceInvalidFileChars, the same
            /// treatment COM_NAM gets.
            /// </summary>
            public string PCE_NAM { get { return partRow.PCE_NAM.ToString().Trim().ReplaceInvalidFileChars(); } }
            public string COM_NAM { get { return cOM_NAM.ReplaceInvalidFileChars(); } }
            public string Thickness { get { return thickness; } }
            public string GUID { get { return nestdetRow.NED_GUID.ToString(); } }
        }
        #endregion
        ExportOptions options;
        string exportFolderPath;
        bool readOnly;
        IExportThreadingManager exportThreading;

        public bool HasOptions { get { return true; } }
        public string Name { get { return ResourceStrings.Lookup(38310); } }
        public List<WsType> Workstations { get { return null; } }
        public bool CreateCAM { get { return true; } }
        public bool IsMixedWSType { get { return false; } }

        public Export()
        {
            options = new ExportOptions();
        }

        private void DrafterDprFileCreatorProgressChanged(object c, ProgressChangedEventArgs e)
        {
            // Passes the event's percent straight to the threading manager, with no scaling.
            exportThreading.ReportProgress(e.Percent);
        }

        private void DrafterDprFileCreatorAborted(object c, AbortedEventArgs e)
        {
            Controls.MessageBox.Show(e.Exception);
        }

        public DialogResult ShowDialogOptions()
        {
            DialogResult dialogResult = DialogResult.None;
            // The form is disposed by the using block, but dialogResult has already captured the
            // value that ShowDialog returned.
            using (FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(options, readOnly))
            {
                formExportOptionsManager.Load();
                dialogResult = formExportOptionsManager.ShowDialog();
            }
            return dialogResult;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored, so the current options stay in place.
            if (options != null)
            {
                ExportOptions LLoptions = options as ExportOptions;
                // Any non-null object that is not this module's ExportOptions type is rejected
                // instead of being stored.
                if (LLoptions == null) throw new ArgumentOutOfRangeException();
                this.options = LLoptions;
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

        public void DeserializeOptions(string xml)
        {
            // The cast yields null when the result is missing or of another type, and the next
            // line then substitutes defaults, so options is not left null.
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null) options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            return true;  // free module
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }

    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// Nullable, so an unset workstation stays null instead of defaulting to zero.
        /// </summary>
        int? wsId;

        public int? WsId
        {
            get { return wsId; }
            set { wsId = value; }
        }
    }
}
