/*
 * Models a fixed tree of folders and creates it on disk under a chosen root. Context builds a list
 * of top-level ContextDir entries whose names come from ActcutManager.Cont. Unless the detected
 * version is v1000, it also adds a technology folder whose subfolders can later be added, removed
 * or renamed. Deploy has to run before the technology edits reach the disk. It records each
 * folder's full path, which RemoveTechnologyDir, RenameTechnologyDir and ContextDir.Move depend
 * on, and it sets the flag that makes AddTechnologyDir create new folders at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Model {
    using Ini;
    using Helpers;

    public class Context {
        /// <summary>
        /// Stays null when the constructor returns early for v1000. In that case every technology
        /// method does nothing and ContainsTechnology returns false.
        /// </summary>
        private ContextDir _technologyDir;
        /// <summary>
        /// Set only by Deploy, and only once at least one directory was deployed. After that,
        /// AddTechnologyDir creates the new folder on disk immediately.
        /// </summary>
        private bool _isDeployed;
        private List<ContextDir> _directories;
        private string _targetPath;

        public List<ContextDir> Directories
        {
            get { return _directories; }
            private set { _directories = value; }
        }

        public string TargetPath
        {
            get { return _targetPath; }
            set { _targetPath = value; }
        }

        public Context() {
            this.Directories = new List<ContextDir>();

            // Top-level folder names come from ActcutManager.Cont for fixed ids. The list order is
            // the order in which Deploy creates them.
            this.Directories.Add(new ContextDir(ActcutManager.Cont(103)));
            this.Directories.Add(new ContextDir(ActcutManager.Cont(54724)));
            this.Directories.Add(new ContextDir(ActcutManager.Cont(54714)));
            this.Directories.Add(new ContextDir(ActcutManager.Cont(54718)));
            this.Directories.Add(new ContextDir(ActcutManager.Cont(54745)));
            // For v1000 only these five folders exist, with no further folder and no technology
            // folder.
            if (ActcutManager.DetectedVersion == ActcutVersion.v1000) {
                return;
            }
            this.Directories.Add(new ContextDir(ActcutManager.Cont(103099)));

            // The technology folder starts with two subfolders. It is kept in a field so that
            // technology names can be managed on it later.
            _technologyDir = new ContextDir(ActcutManager.Cont(111));
            _technologyDir.SubDirs.Add(new ContextDir(ActcutManager.Cont(696)));
            _technologyDir.SubDirs.Add(new ContextDir(ActcutManager.Cont(102260)));
            this.Directories.Add(_technologyDir);

        }

        private void DeployDir(string currentTargetPath, ContextDir contextDir) {
            if (contextDir != null) {
                contextDir.Deploy(currentTargetPath);
            }
        }

        public bool ContainsTechnology(string technologyName) {
            if (_technologyDir != null) {
                // Matches by Name with ordinal, case-sensitive string equality, so a name that
                // differs only in case counts as a different technology.
                return (_technologyDir.SubDirs.Find(cd => cd.Name == technologyName) != null);
            }
            return false;
        }

        public void AddTechnologyDir(string technologyName) {
            // Rejects the two relative path names, which Path.Combine would resolve to the same or
            // the parent folder instead of a new one.
            if ((technologyName == ".") || (technologyName == "..")) {
                throw new ContextInvalidFolderNameException(technologyName);
            }
            if (_technologyDir != null) {
                // A name that is already present is ignored without an error.
                if (!ContainsTechnology(technologyName)) {
                    _technologyDir.SubDirs.Add(new ContextDir(technologyName));
                    if (_isDeployed) {
                        // Redeploys the whole technology folder into its existing parent.
                        // Directory.CreateDirectory does nothing for folders that already exist,
                        // so in effect only the new subfolder is created.
                        _technologyDir.Deploy();
                    }
                }
            }
        }

        public void RemoveTechnologyDir(string technologyName) {
            if (_technologyDir != null) {
                ContextDir cd = null;
                // Only the first subfolder with a matching name is handled.
                foreach (ContextDir curDir in _technologyDir.SubDirs) {
                    if (curDir.Name == technologyName) {
                        try {
                            // Deletes the folder recursively. If this fails, including when the
                            // folder was never deployed and TargetPath is null, the error is
                            // logged and the entry is still removed from the list.
                            Directory.Delete(curDir.TargetPath, true);
                        } catch (Exception ex) {
                            ValvoNia.Base.Log.WriteLog(ex);
                        }
                        cd = curDir;
                        break;
                    }
                }
                // When no name matched, cd is null and List.Remove leaves the list unchanged.
                _technologyDir.SubDirs.Remove(cd);
            }
        }

        public void RenameTechnologyDir(string oldTechnologyName, string newTechnologyName) {
            if (_technologyDir != null) {
                foreach (ContextDir curDir in _technologyDir.SubDirs) {
                    if (curDir.Name == oldTechnologyName) {
                        try {
                            // Name is assigned first because Move builds the new path from Name.
                            curDir.Name = newTechnologyName;
                            curDir.Move();
                        } catch (Exception ex) {
                            ValvoNia.Base.Log.WriteLog(ex);
                        }
                        break;
                    }
                }
            }
        }

        public void Deploy() {
            this.Deploy(TargetPath);
        }

        public void Deploy(string targetPath) {
            // An empty or whitespace path is rejected before any state changes.
            if (string.IsNullOrWhiteSpace(targetPath)) { throw new ArgumentNullException(); }
            if (this.TargetPath != targetPath) { TargetPath = targetPath; }

            if (this.Directories != null) {
                if (this.Directories.Count > 0) {
                    foreach (ContextDir cd in this.Directories) {
                        DeployDir(targetPath, cd);
                    }
                    // Reached only if every directory was created without an exception. An
                    // exception from CreateDirectory propagates and leaves the flag unchanged.
                    _isDeployed = true;
                }
            }

        }
    }

    [System.Diagnostics.DebuggerDisplay("Name={this.Name}, SubDirs={this.SubDirs.Count}, TargetPath={this.TargetPath}")]
    public class ContextDir {
        
        private string _name;
        private List<ContextDir> _subDirs;
        private string _targetPath;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<ContextDir> SubDirs
        {
            get { return _subDirs; }
            private set { _subDirs = value; }
        }

        public string TargetPath
        {
            get { return _targetPath; }
            private set { _targetPath = value; }
        }

        public ContextDir(string name) {
            this.Name = name;
            this.SubDirs = new List<ContextDir>();
        }

        /// <summary>
        /// Recursively gives each node the path of its parent combined with its own name, then
        /// creates that folder. For example, deploying folder A with subfolder B under C:\t gives
        /// C:\t\A and C:\t\A\B. CreateDirectory also creates missing parents.
        /// </summary>
        private void DeployDir(string currentTargetPath, ContextDir contextDir) {

            contextDir.TargetPath = Path.Combine(currentTargetPath, contextDir.Name);
            Directory.CreateDirectory(contextDir.TargetPath);

            foreach (ContextDir scd in contextDir.SubDirs) {
                DeployDir(contextDir.TargetPath, scd);
            }
        }

        public void Deploy(string targetPath) {
            this.DeployDir(targetPath, this);
        }

        /// <summary>
        /// Redeploys into the parent of the last deployed path, so it needs an earlier
        /// Deploy(string). If TargetPath is null, GetDirectoryName returns null and Path.Combine
        /// throws.
        /// </summary>
        public void Deploy() { this.DeployDir(Path.GetDirectoryName(TargetPath), this); }

        public void Move() {
            // Renames the folder on disk to the current Name within the same parent. TargetPath
            // changes only if Directory.Move succeeds; otherwise the error is logged and the old
            // path is kept.
            string newTargetPath = Path.Combine(Path.GetDirectoryName(this.TargetPath), this.Name);
            try {
                Directory.Move(this.TargetPath, newTargetPath);
                this.TargetPath = newTargetPath;
            } catch (Exception ex) {
                ValvoNia.Base.Log.WriteLog(ex);
            }
        }
    }
}
