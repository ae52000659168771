/*
 * Serves as the abstract base for one imported CAD file, holding its path, its text, a sortable
 * list of parts and a notifying set of file-level errors. Every constructor runs the parameterless
 * one first, so the path, content, part list and error set all start non-null. Subclasses create
 * parts through GetNewPart. The error queries check either the file's own set or each part in
 * turn, and Dispose is an empty hook for subclasses.
 */
using ValvoNia.Base.Collections;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Import {
    [Serializable]
    public abstract class CadImportFile : INotifyPropertyChanged, System.IDisposable {
        protected string filePath;
        protected string fileContent;

        protected SortableBindingList<CadImportPart> parts;

        protected CadImportErrorHashSet errors;

        public abstract CadImportPart GetNewPart();

        public string FileName {
            get {
                // A null or empty path yields null rather than an empty file name.
                if (!string.IsNullOrEmpty(this.filePath)) {
                    return Path.GetFileName(this.filePath);
                }
                return null;
            }
        }
        public string FilePath {
            get {
                if (!string.IsNullOrEmpty(this.filePath)) {
                    // GetFullPath resolves a relative path against the process's current
                    // directory, so the result can differ if that directory changes.
                    return Path.GetFullPath(this.filePath);
                }
                return null;
            }
            set {
                this.filePath = value;
            }
        }

        public string FileNameWithoutExtension {
            get {
                // This property uses the raw field without the empty check, so an empty path gives
                // an empty string and a null path gives null.
                return Path.GetFileNameWithoutExtension(this.filePath);
            }
        }

        public string FileContent
        {
            get
            {
                // Empty content is reported as null, the same way FileName treats an empty path.
                if (!string.IsNullOrEmpty(this.fileContent))
                {
                    return this.fileContent;
                }
                return null;
            }
        }

        public SortableBindingList<CadImportPart> Parts
        {
            get { return this.parts; }
            set {

                if (this.parts != value) {
                    this.parts = value;
                }


                // The notification is raised on every set, even when the same list is assigned
                // again.
                this.OnPropertyChanged(jm.fwd(0x2CC6));
            }
        }

        public CadImportErrorHashSet Errors
        {
            get { return this.errors; }
            set {
                if (this.errors != value) {
                    this.errors = value;
                }
            }
        }

        public bool HasError() {
            return this.errors.Where(m => true).Count() > 0;
        }

        public bool HasError(CadImportErrorLevel level) {
            return this.errors.Where(e => e.ErrorLevel == level).Count() > 0;
        }

        public bool HasPartError() {
            // True when at least one part reports any error; the overload below narrows this to
            // part errors of the given level.
            return this.Parts.Where(p => p.HasError()).Count() > 0;
        }

        public bool HasPartError(CadImportErrorLevel level) {
            return this.Parts.Where(p => p.HasError(level)).Count() > 0;
        }

        public CadImportFile() {
            this.filePath = string.Empty;
            this.errors = new CadImportErrorHashSet();
            this.parts = new SortableBindingList<CadImportPart>();
            this.parts.StringAlphaNumeric = true;
            this.fileContent = string.Empty;
        }

        public CadImportFile(string fileName) : this() {
            this.filePath = fileName;
        }

        /// <summary>
        /// A call with only a file name binds to the one-argument constructor above, since C#
        /// prefers an overload that needs no default arguments.
        /// </summary>
        public CadImportFile(string fileName, string fileContent = "") : this() {
            this.filePath = fileName;
            this.fileContent = fileContent;
        }

        // Copy Constructor
        public CadImportFile(CadImportFile clone) : this() {
            // Only the path is copied, and it is the resolved full path from FilePath rather than
            // the raw field; the content, parts and errors stay as the parameterless constructor
            // set them.
            if (!String.IsNullOrEmpty(clone.FilePath)) {
                this.filePath = (string)clone.FilePath.Clone();
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Does nothing here; subclasses that hold resources override it, and
        /// CadImportFileCollection.Dispose calls it on each file.
        /// </summary>
        public virtual void Dispose() { }
    }
}
