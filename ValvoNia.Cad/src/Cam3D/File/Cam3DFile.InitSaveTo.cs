/*
 * Serializes a Cam3DFile to text or to a file, and routes load requests, choosing between the
 * general Cam3D content and the CncPart content by object type. Every public entry point treats
 * any type other than CncPart as the general case: it runs OnSerialize with options and serializes
 * either the whole file or Cam3DBuffer, while CncPart runs WriteBuffer and serializes with debug
 * set. The shared fields debug and header are switched just around a serializer call and switched
 * back afterward, so the serializer sees them only during that call. Debug variants fall back to
 * plain behaviour unless Variables.IsModeDebugTech is set. Save methods raise SavingStarted on
 * entry and SavingCompleted when they finish, with the exceptions noted below.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D.Xml;
using ValvoNia.Cad.Cam3D.File.Default;
using ValvoNia.Cad.Cam3D.File.CncPart;
using ValvoNia.Base;
using static ValvoNia.Cad.Cam3D.File.Cam3DFileSaveEventArgs;
using static ValvoNia.Cad.Cam3D.File.Cam3DFileLoadEventArgs;

namespace ValvoNia.Cad.Cam3D.File {
    public sealed partial class Cam3DFile : ICam3DFile {
        /// <summary>
        /// Writes the CncPart content to a sibling file with ".debug" inserted before the
        /// extension, so "C:\jobs\part.xml" produces "C:\jobs\part.debug.xml"; the given path only
        /// supplies the directory, name and extension.
        /// </summary>
        private void InitSaveTo(string path) {
            OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingStarted));
            // The check runs after the started event, so for an empty path listeners see
            // SavingStarted followed by an exception and no SavingCompleted.
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");
            timestamp = DateTime.Now;
            debug = false;
            // WriteBuffer runs before the null test, so CncPartBuffer is read after it has been
            // filled; if it is still null, nothing is written but SavingCompleted is still raised.
            WriteBuffer();
            if (CncPartBuffer != null) {
                var serializer = new Cam3DSerializer<Cam3DFile>();

                // Two back-to-back collections let objects whose finalizers ran during the first
                // be reclaimed by the second; the same pair surrounds every serialization below.
                GC.Collect();
                GC.Collect();
                var debugPath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".debug" + Path.GetExtension(path));
                // debug is true only for this one Serialize call and is then reset, so later calls
                // on the same instance serialize in normal mode.
                debug = true;
                serializer.Serialize(this, debugPath);
                debug = false;
                GC.Collect();
                GC.Collect();
            }
            OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingCompleted));
        }
        /// <summary>
        /// Any type other than CncPart takes the non-debug general path; CncPart goes through
        /// SaveToDebug, which for that type always ends in InitDebugSaveTo, so CncPart output is
        /// debug output here too.
        /// </summary>
        public string SaveTo(Cam3DObjectType objectType = Cam3DObjectType.Default, bool header = true) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart))
                return SaveDebugTo(new Cam3DFileOptions(), header, false, false);
            else
                return SaveToDebug(objectType, header);
        }
        public string SaveToDebug(Cam3DObjectType objectType = Cam3DObjectType.Default, bool header = true, bool debugOnly = false) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart)) {
                // In debug tech mode the call passes true as debugOnly and this method's debugOnly
                // as debuggerOptions; outside that mode the flags are ignored and the plain save
                // runs.
                if (Variables.IsModeDebugTech)
                    return SaveDebugTo(new Cam3DFileOptions(), header, true, debugOnly);
                return SaveDebugTo(new Cam3DFileOptions(), header, false, false);
            }
            else
                return InitDebugSaveTo();
        }
        public string SaveDefaultTo(Cam3DFileOptions options, bool header = true) {
            return SaveDebugTo(options, header, false, false);
        }
        /// <summary>
        /// Returns the serialized text, or null when Cam3DBuffer is null (then only SavingStarted
        /// is raised) or when its hash code is empty.
        /// </summary>
        private string SaveDebugTo(Cam3DFileOptions options, bool header = true, bool debugOnly = false, bool debuggerOptions = false) {
            Cam3DSerializer<Cam3DFile> serializer = null;
            OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingStarted));
            // Debug requests are downgraded outside debug tech mode, so callers cannot force debug
            // output from a normal session.
            if ((debugOnly == true) && (Variables.IsModeDebugTech == false))
                debugOnly = false;
            timestamp = DateTime.Now;
            this.debug = false;
            // header is held on the instance for the serializer to read and is set back to true
            // after serialization; on the paths that return null early it keeps the caller's
            // value.
            this.header = header;
            if (options == null) options = new Cam3DFileOptions();
            OnSerialize(options);
            if (this.Cam3DBuffer != null) {
                // The hash code is stamped here with debug false and stamped again after debug is
                // set to true, so each serialized copy carries a hash taken under its own flag.
                this.Cam3DBuffer.HashCode = this.GetHashCode();
                if (!string.IsNullOrEmpty(this.Cam3DBuffer.HashCode)) {
                    System.Text.StringBuilder code = null;
                    GC.Collect();
                    GC.Collect();
                    serializer = new Cam3DSerializer<Cam3DFile>();
                    // The plain pass is skipped only when both flags are true. With debugOnly true
                    // and debuggerOptions false, the file is serialized twice and the debug result
                    // replaces the plain one. With debugOnly false, one plain pass runs.
                    if (!debugOnly || !debuggerOptions)
                        code = serializer.Serialize(this);
                    if (debugOnly) {
                        GC.Collect();
                        GC.Collect();
                        this.debug = true;
                        this.Cam3DBuffer.HashCode = this.GetHashCode();
                        if (!string.IsNullOrEmpty(this.Cam3DBuffer.HashCode)) {
                            code = serializer.Serialize(this);
                        }
                        this.debug = false;
                    }
                    this.header = true;
                    GC.Collect();
                    GC.Collect();
                    OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingCompleted));
                    if (code != null)
                        return code.ToString();
                }
                OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingCompleted));
            }
            return null;
        }
        /// <summary>
        /// Works like InitSaveTo but returns the debug serialization of the whole file as text
        /// instead of writing it, or null when CncPartBuffer is still null after WriteBuffer.
        /// </summary>
        private string InitDebugSaveTo() {
            OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingStarted));
            System.Text.StringBuilder code = null;
            timestamp = DateTime.Now;
            this.debug = false;
            WriteBuffer();
            if (CncPartBuffer != null) {
                var serializer = new Cam3DSerializer<Cam3DFile>();
                GC.Collect();
                GC.Collect();
                this.debug = true;
                code = serializer.Serialize(this);
                this.debug = false;
                GC.Collect();
                GC.Collect();
                OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingCompleted));
                if (code != null)
                    return code.ToString();
            }
            OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingCompleted));
            return null;
        }
        public override string ToString() {
            return this.ToString(Cam3DObjectType.Default);
        }
        /// <summary>
        /// Mirrors SaveTo: CncPart yields the CncPartBuffer text from the parameterless
        /// ToDebugString, and every other type yields the plain Cam3DBuffer text with default
        /// options.
        /// </summary>
        public string ToString(Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart))
                return ToDefaultString(new Cam3DFileOptions());
            else
                return ToDebugString(objectType);
        }
        public string ToDebugString(Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart)) {
                // Both branches amount to passing the current IsModeDebugTech value as
                // debuggerOptions.
                if (Variables.IsModeDebugTech)
                    return ToDebugString(new Cam3DFileOptions(), true);
                return ToDebugString(new Cam3DFileOptions(), false);
            }
            else
                return ToDebugString();
        }
        public string ToDefaultString(Cam3DFileOptions options) {
            return ToDebugString(options);
        }
        /// <summary>
        /// Serializes only Cam3DBuffer as _Cam3D rather than the whole file, and returns an empty
        /// string instead of null when there is nothing to serialize, unlike the save methods.
        /// </summary>
        private string ToDebugString(Cam3DFileOptions options, bool debuggerOptions = false) {
            if ((debuggerOptions == true) && (Variables.IsModeDebugTech == false))
                debuggerOptions = false;
            if (options == null) options = new Cam3DFileOptions();
            OnSerialize(options);
            Cam3DSerializer<_Cam3D> serializer;
            if (Cam3DBuffer != null) {
                System.Text.StringBuilder code = null;
                GC.Collect();
                GC.Collect();
                serializer = new Cam3DSerializer<_Cam3D>();
                if (!debuggerOptions)
                    code = serializer.Serialize(Cam3DBuffer);
                else {
                    debug = true;
                    code = serializer.Serialize(Cam3DBuffer);
                    debug = false;
                }
                GC.Collect();
                GC.Collect();
                if (code != null)
                    return code.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// Always serializes CncPartBuffer with debug set, after WriteBuffer refreshes it, and
        /// returns an empty string when the buffer stays null.
        /// </summary>
        private string ToDebugString() {
            WriteBuffer();
            if (CncPartBuffer != null) {
                var serializer = new Cam3DSerializer<_CncPart>();
                System.Text.StringBuilder code = null;
                System.GC.Collect();
                System.GC.Collect();
                debug = true;
                code = serializer.Serialize(CncPartBuffer);
                debug = false;
                GC.Collect();
                GC.Collect();
                if (code != null)
                    return code.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// Validates path before file, so a call with both missing reports the path; the work is
        /// done by the instance overload that takes a path and a type.
        /// </summary>
        public static void Save(Cam3DFile file, string path, Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");
            if (file == null)
                throw new ArgumentNullException("Cam3DFile");
            file.SaveTo(path, objectType);
        }
        /// <summary>
        /// CncPart returns false without reading the path; every other type loads with fresh
        /// default options and both flags false.
        /// </summary>
        public bool LoadFrom(string path, Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart))
                return LoadFrom(path, new Cam3DFileOptions(), false, false);
            else
                return false;
        }
        /// <summary>
        /// The &amp;&amp; short-circuits, so outside debug tech mode nothing is loaded and false is
        /// returned.
        /// </summary>
        public bool LoadFromDebug(string path, Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart))
                return Variables.IsModeDebugTech && LoadFrom(path, new Cam3DFileOptions(), true, false);
            else
                return false;
        }
        /// <summary>
        /// Passes null options, unlike LoadFrom, which passes new defaults, and passes true as the
        /// last argument.
        /// </summary>
        public bool LoadHeaderFrom(string path, Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart))
                return LoadFrom(path, null, false, true);
            else
                return false;
        }
        public bool LoadHeaderFromDebug(string path, Cam3DObjectType objectType = Cam3DObjectType.Default) {
            if ((objectType == Cam3DObjectType.Default) || (objectType != Cam3DObjectType.CncPart))
                return Variables.IsModeDebugTech && LoadFrom(path, null, true, true);
            else
                return false;
        }
        /// <summary>
        /// Passes the caller's options straight through, including null, with both flags false.
        /// </summary>
        public bool LoadDefaultFrom(string path, Cam3DFileOptions options) {
            return LoadFrom(path, options, false, false);
        }
    }
}
