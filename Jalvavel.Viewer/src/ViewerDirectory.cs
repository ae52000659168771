/*
 * Scans one directory's top-level files for those matching a CAD file type, loads each into a
 * ViewerFile and gathers all their parts into one flat list. Load must run before the indexer or
 * Count, which throw until the list exists. Progress goes out through LoadProgressChanged as a
 * rounded percentage of files scanned. Dispose disposes every loaded ViewerFile and drops the
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Viewer {

    public class ViewerDirectory : ViewerEntity, IDisposable {

        List<ViewerFile> files;

        DirectoryInfo directoryInfo;

        CadFileType type = CadFileType.Project;

        String path;

        Boolean disposed;

        List<Part> parts;

        public event System.ComponentModel.ProgressChangedEventHandler LoadProgressChanged;

        /// <summary>
        /// Indexes the flattened parts in file order, then in each file's own part order.
        /// </summary>
        public Part this[int index] {
            get {
                if (this.parts == null) throw new InvalidOperationException(k.nh(8169));
                return this.parts[index];
            }
        }

        public Int32 Count {
            get {
                if (this.parts == null) throw new InvalidOperationException(k.nh(8139));
                return this.parts.Count;
            }
        }

        public String Name {
            get { return null; }
        }

        public CadFileType Type {
            get { return this.type; }
        }

        public String Path {
            get { return this.path; }
        }

        /// <summary>
        /// Only stores settings; the DirectoryInfo constructor does not check that the path exists,
        /// so a bad path only surfaces during Load.
        /// </summary>
        public ViewerDirectory(CadFileType type, String path) {
            this.files = new List<ViewerFile>();
            this.path = path;
            this.type = type;
            this.directoryInfo = new DirectoryInfo(path);
        }

        /// <summary>
        /// An extension entry ending in the k.nh(7989) marker matches by prefix once the marker is
        /// stripped; any other entry must match exactly, both compared uppercase after the
        /// k.nh(7995) prefix.
        /// </summary>
        private Boolean IsSupportedFile(FileInfo file) {
            String m;
            Int32 i;
            String[] arr = CadFile.GetExtensionForType(this.type);
            for (i = 0; i < arr.Length; i++) {
                m = arr[i];
                if (m.EndsWith(k.nh(7989))) {
                    if (file.Extension.ToUpper().StartsWith(k.nh(7995) + m.Replace(k.nh(7989), "").ToUpper()))
                        return true;
                }
                else if (file.Extension.ToUpper() == k.nh(7995) + m.ToUpper())
                    return true;
            }
            return false;
        }

        public void Load(
            object options = null) {
            String sa;
            FileInfo[] arr;
            Int32 i;
            FileInfo fi;
            ViewerFile vf;
            Int32 x;
            Int32 m;
            // Makes Load run once: after the first call the list exists, even if empty, and later
            // calls return at once.
            if (this.parts == null) {
                Int32 per = 0;
                Log.WriteLog(LogEventType.Message, k.nh(7815), k.nh(7869), CadFile.GetFilterExtensionForType(this.type));
                Log.WriteLog(LogEventType.Message, k.nh(7824), k.nh(7869),
                    CadFile.GetFilterExtensionForType(this.type));
                this.parts = new List<Part>();
                sa = CadFile.GetFilterExtensionForType(this.type);
                // The filter from GetFilterExtensionForType narrows the search, and
                // IsSupportedFile then checks each result again.
                arr = ValvoNia.Base.Directory.GetFilesInfo(this.directoryInfo.FullName, sa, SearchOption.TopDirectoryOnly);
                Log.WriteLog(LogEventType.Message, k.nh(8018), k.nh(7869), arr.Length.ToString());
                i = 0;
                while (i < arr.Length) {
                    fi = arr[i];
                    if (this.IsSupportedFile(fi)) {
                        // Names the file before it loads, using the last computed percentage.
                        this.OnLoadProgressChanged(per, fi.Name);
                        Log.WriteLog(LogEventType.Message, k.nh(7718), k.nh(7869), fi.Name);
                        vf = new ViewerFile(this.type, fi);
                        vf.Load(options);
                        m = 0;
                        while (m < vf.Count) {
                            this.parts.Add(vf[m]);
                            m++;
                        }
                        this.files.Add(vf);
                    }
                    // Uses i before it is incremented, so with 4 files the values are 0, 25, 50
                    // and 75, and 100 is never reported.
                    x = (Int32) Math.Round((Double) (i / (Double) arr.Length * 100));
                    // Raises the event only when the rounded value changes; with 300 files, i = 1
                    // gives 0.33, rounded to 0, so no event fires.
                    if (per != x) {
                        per = x;
                        this.OnLoadProgressChanged(per, fi.Name);
                    }
                    i++;
                }
            }
        }

        #region Dispose

        public void Dispose() {
            if (!this.disposed) {
                foreach (ViewerFile vf in this.files) vf.Dispose();
                this.files = null;
                this.path = null;
                this.parts = null;
                this.disposed = true;
            }
        }

        #endregion Dispose

        /// <summary>
        /// The file name travels as the event's UserState.
        /// </summary>
        protected virtual void OnLoadProgressChanged(
            Int32 percentage,
            String text) {
            this.LoadProgressChanged?.Invoke(this, new System.ComponentModel.ProgressChangedEventArgs(percentage, text));
        }
    }
}
