/*
 * A list-view row that stands for one report row. The constructor resolves the report file under
 * the base folder and marks the item valid only if that file exists. GetReport opens the report
 * document through CrystalReportManager on the first call and refreshes that same document on
 * later calls. The export folder and file-name properties work out their values each time they are
 * read, from the user's choice, the row's export flags and the defaults, and raise PropertyChanged
 * through a lock-free event. The IReadOnlyPropertyObject, IDataErrorInfo and
 * IMandatoryPropertyObject members tell an editor that those two export properties are editable,
 * required and validated.
 */
using System;
using System.ComponentModel;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ElnoRa.Data;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Directory = System.IO.Directory;

namespace Jalvavel.Edition
{
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "LngId")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "REP")]
    internal class ListViewReportItem : ListViewItem, INotifyPropertyChanged, IReadOnlyPropertyObject, IDataErrorInfo, IMandatoryPropertyObject
    {
        #region Champs

        private string _defaultExportPath;
        private string _defaultExportPrefix;
        private string _selectedExportPath;
        private string _selectedExportFileName;
        private string _reportName;
        private string _fullReportPath;
        private ICrystalReportDocument _reportDocument;
        private ReportCRFull_Row _reportRow;
        private ReportContext _reportContext;
        private bool _valid;
        private bool _isCustom;
        private Langue _lngId;
        #region INotifyPropertyChanged

        /// <summary>
        /// Backing delegate for PropertyChanged; the accessors below always replace it with a new
        /// combined delegate rather than changing it, so a reader sees either the old list or the
        /// new one.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler originalHandler =
                  this.propertyChanged;
                PropertyChangedEventHandler previousHandler;
                // Combine, then swap only if the field still holds the delegate that was read; if
                // another thread subscribed or unsubscribed in between, CompareExchange returns
                // the newer value and the loop retries on it, so no handler is lost and no lock is
                // taken.
                do
                {
                    previousHandler = originalHandler;
                    PropertyChangedEventHandler handler =
                      (PropertyChangedEventHandler)Delegate.Combine
                      (previousHandler, value);
                    originalHandler =
                      System.Threading.Interlocked.CompareExchange
                      (ref this.propertyChanged, handler, previousHandler);
                }
                while (originalHandler != previousHandler);
            }

            remove
            {
                PropertyChangedEventHandler originalHandler =
                  this.propertyChanged;
                PropertyChangedEventHandler previousHandler;
                // Same retry loop as add; Delegate.Remove returns the list unchanged when value is
                // not subscribed, so removing an unknown handler does nothing.
                do
                {
                    previousHandler = originalHandler;
                    PropertyChangedEventHandler handler =
                      (PropertyChangedEventHandler)Delegate.Remove
                      (previousHandler, value);
                    originalHandler =
                      System.Threading.Interlocked.CompareExchange
                      (ref this.propertyChanged, handler, previousHandler);
                }
                while (originalHandler != previousHandler);
            }
        }

        #endregion
        #endregion

        #region Propriétés

        public string ReportName
        { get { return _reportName; } }

        public string FullReportPath
        { get { return _fullReportPath; } }

        public Langue LngId
        {
            get { return _lngId; }
            // Pushes the language to a document that is already open; before the first GetReport
            // the value is only stored, and OpenDocument receives it then.
            set
            {
                _lngId = value;
                if (_reportDocument != null)
                    _reportDocument.LngId = _lngId;
            }
        }

        /// <summary>
        /// Set by the constructor from whether the report file existed at that moment; GetReport
        /// returns null while it is false.
        /// </summary>
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }

        public ReportContext CallingContext
        {
            get { return _reportContext; }
            set { _reportContext = value; }
        }

        public ReportCRFull_Row ReportRow
        {
            get { return _reportRow; }
            set { _reportRow = value; }
        }

        public string SelectedExportPath
        {
            get
            {
                // Fallback order is the user's choice, then the row's REP_EXP_DIR, then the
                // default; each is used only if that folder exists at read time. A chosen folder
                // deleted later quietly yields the next candidate, and null means none of the
                // three exists.
                if (!string.IsNullOrEmpty(_selectedExportPath) && Directory.Exists(_selectedExportPath))
                {
                    return _selectedExportPath;
                }
                if (!ReportRow.REP_EXP_DIR.IsNullOrDbNull() && Directory.Exists(ReportRow.REP_EXP_DIR.ToString()))
                {
                    return ReportRow.REP_EXP_DIR.ToString();
                }
                if (!string.IsNullOrEmpty(_defaultExportPath) && Directory.Exists(_defaultExportPath))
                {
                    return _defaultExportPath;
                }
                return null;
            }
            set
            {
                // Compares against the stored choice, not the getter's fallback result, so setting
                // a path equal to the row folder still stores it and notifies.
                if (_selectedExportPath != value)
                {
                    _selectedExportPath = value;
                    OnPropertyChanged("SelectedExportPath");
                }
            }
        }

        public string SelectedExportFileName
        {
            get
            {
                string result = null;
                if (ReportRow.REP_EXP_RENAME.ToBoolean() && !string.IsNullOrEmpty(_selectedExportFileName))
                {
                    // A timestamp suffix such as "_2024.03.05_14.30" is appended at read time, so
                    // two reads a minute apart differ; these dated branches also receive the
                    // prefix.
                    result = _selectedExportFileName;
                    if (ReportRow.REP_EXP_DATE.ToBoolean())
                    {
                        result += DateTime.Now.ToString("_yyyy.MM.dd_HH.mm");
                    }
                }
                else if (ReportRow.REP_EXP_DATE.ToBoolean())
                {
                    result = ReportName + DateTime.Now.ToString("_yyyy.MM.dd_HH.mm");
                }
                else
                {
                    result = ReportName;
                }
                // The prefix is added with an underscore after the name and date step; e.g. prefix
                // ABC, report Stock and no export flags give ABC_Stock, while a null or empty
                // prefix leaves the name unchanged.
                if (!string.IsNullOrEmpty(DefaultExportPrefix))
                {
                    result = DefaultExportPrefix + "_" + result;
                }
                return result;
            }
            set
            {
                // A value set while REP_EXP_RENAME is off is dropped without any notice, which
                // matches IsReadOnlyProperty reporting the name as read-only in that case.
                if (ReportRow.REP_EXP_RENAME.ToBoolean() && _selectedExportFileName != value)
                {
                    _selectedExportFileName = value;
                    OnPropertyChanged("SelectedExportFileName");
                }
            }
        }

        /// <summary>
        /// Last fallback for SelectedExportPath, used when neither the user's choice nor the row
        /// folder exists.
        /// </summary>
        public string DefaultExportPath
        {
            get { return _defaultExportPath; }
            set
            {
                if (_defaultExportPath != value)
                {
                    _defaultExportPath = value;
                    OnPropertyChanged("DefaultExportPath");
                    OnPropertyChanged("ReportLocation");
                }
            }
        }

        public string DefaultExportPrefix
        {
            get { return _defaultExportPrefix; }
            set
            {
                if (_defaultExportPrefix != value)
                {
                    _defaultExportPrefix = value;
                    // SelectedExportFileName is notified because its getter puts this prefix in
                    // front of every result.
                    OnPropertyChanged("DefaultExportFileName");
                    OnPropertyChanged("SelectedExportFileName");
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the path as the base folder, then perso when REP_FLG_PERSO is above zero or rpt
        /// otherwise, then REP_RPT_FILE; e.g. flag 1 and file stock.rpt give
        /// &lt;base&gt;\perso\stock.rpt. The item's Text and Name are both the report name in
        /// either branch.
        /// </summary>
        public ListViewReportItem(ReportCRFull_Row reportRow)
        {
            _reportRow = reportRow;

            _reportName = _reportRow.REP_NAM.ToString();
            this.Name = _reportName;
            this.UseItemStyleForSubItems = true;
            _fullReportPath = Param.sBaseFolder;

            // Convert.ToInt32 treats a null flag as zero but throws on a value it cannot convert,
            // such as DBNull.
            if (Convert.ToInt32(reportRow.REP_FLG_PERSO) > 0)
            {
                _fullReportPath = Path.Combine(_fullReportPath, @"perso");
                this.Text = _reportName;
                _isCustom = true;
            }
            else
            {
                _fullReportPath = Path.Combine(_fullReportPath, @"rpt");
                this.Text = _reportName;
                _isCustom = false;
            }
            _fullReportPath = Path.Combine(_fullReportPath, _reportRow.REP_RPT_FILE.ToString());
            // Existence is checked only here; a file added or removed later does not change Valid
            // unless Valid is set again.
            if (new FileInfo(_fullReportPath).Exists)
            {
                _valid = true;
            }
            else
            {
                _valid = false;
            }
        }

        /// <summary>
        /// Returns null for an invalid item or after any failure, once the error has been logged
        /// and shown, so callers must check the result.
        /// </summary>
        internal ICrystalReportDocument GetReport(ReportFilter reportFilter, string reportComments)
        {
            if (!Valid)
                return null;
            try
            {
                // The document is created once and reused, and a disposed one is replaced. The
                // filter is assigned before OpenDocument so the first open already uses it. Row,
                // context and comments are passed only on that first open; later calls change just
                // the language and filter before refreshing.
                if (_reportDocument == null || _reportDocument.IsDisposed)
                {
                    _reportDocument = CrystalReportManager.GetCrystalReportDocument();
                    _reportDocument.ReportFilter = reportFilter;
                    _reportDocument.OpenDocument(_reportRow, _lngId, _reportContext, reportComments);
                }
                else
                {
                    _reportDocument.LngId = _lngId;
                    _reportDocument.ReportFilter = reportFilter;
                    _reportDocument.RefreshDocument(false);
                }
                return _reportDocument;
            }
            catch (CrNotInstalledException ex)
            {
                // This catch comes before the general one so that a missing Crystal Reports
                // runtime gets the install prompt. Install and version detection run only after
                // the user confirms both dialogs, and the method still returns null, so the report
                // must be requested again.
                ValvoNia.Base.Log.WriteLog(ex, "GetReport", "", false);
                if (ElnoRa.Data.MessageBox.Show(ex) == DialogResult.OK)
                {
                    if (ElnoRa.MessageBox.Show(Traduction.TradWord("Installer Crystal Report"), Traduction.TradWord("Crystal Report"), SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        FormEditionManager.InstallCrystalReport();
                        Jalvavel.Edition.CrystalReportManager.DetectVersion();
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "GetReport", "", false);
                ElnoRa.Data.MessageBox.Show(ex);
                return null;
            }
        }

        /// <summary>
        /// Raises PropertyChanged with this item as sender; nothing is raised when there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Implementation of IReadOnlyPropertyObject
        /// <summary>
        /// Only the two export properties are editable: the folder always, the file name only while
        /// REP_EXP_RENAME is on; every other property name is reported as read-only.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "SelectedExportPath")
                return false;
            if (propertyName == "SelectedExportFileName")
                return !ReportRow.REP_EXP_RENAME.ToBoolean();
            return true;
        }

        /// <summary>
        /// Items can never be deleted through this interface.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return false;
        }
        #endregion

        #region Implementation of IDataErrorInfo
        string IDataErrorInfo.Error
        {
            get
            {
                // Summarises the per-column checks below: one general message if either export
                // property has an error, null otherwise.
                if (((IDataErrorInfo)this)["SelectedExportPath"] != null || ((IDataErrorInfo)this)["SelectedExportFileName"] != null)
                    return Traduction.TradWord("Erreur saisie");
                return null;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "SelectedExportPath":
                        // The getter returns only an existing folder or null, so the empty branch
                        // covers the case where no candidate folder exists. The second branch is
                        // reached only if the folder disappears between the two reads.
                        if (string.IsNullOrEmpty(SelectedExportPath))
                            return Traduction.TradWord("Enregistrement obligatoire");
                        else if (!Directory.Exists(SelectedExportPath))
                            return Traduction.TradWord("Le dossier n'existe pas.");
                        break;
                    case "SelectedExportFileName":
                        // Only emptiness is checked; because the getter falls back to ReportName,
                        // this fails only when the report name is empty and no prefix or date
                        // suffix applies.
                        if (string.IsNullOrEmpty(SelectedExportFileName))
                            return Traduction.TradWord("Enregistrement obligatoire");
                        break;
                }
                // Any other column has no validation and yields null.
                return null;
            }
        }
        #endregion

        #region Implémentation de IMandatoryPropertyObject
        /// <summary>
        /// The same two export properties are the only required fields, matching the checks in the
        /// indexer.
        /// </summary>
        bool IMandatoryPropertyObject.IsMandatoryField(string fieldName)
        {
            return (fieldName == "SelectedExportPath" || fieldName == "SelectedExportFileName");
        }
        #endregion
    }
}
