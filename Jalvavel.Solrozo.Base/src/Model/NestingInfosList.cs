/*
 * Reads a list of code entries for an AGI file path and checks whether that list has changed.
 * NestingInfosList.GetNestingInfosList picks the source by detected version. For v1000 it asks the
 * AGI application for code/version pairs; otherwise it reads CodesData nodes from the file's XML.
 * NestingInfosListComparer takes one snapshot at construction. Later it rereads a file and
 * compares the two lists entry by entry, using NestingInfos equality on Code, Version and Date.
 */
namespace Jalvavel.Solrozo.Base.Model {
    using System;

    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.Solrozo.Base.Helpers;
    using ValvoNia.Base;

    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Jalvavel.Solrozo.Base.Ini;
    using ValvoNia.Base.Enums;
    using System.Xml;


    [DebuggerDisplay("Code={this.Code}, Date={this.Date}, Version={this.Version}")]
    public class NestingInfos : IEquatable<NestingInfos> {
        private string _code;
        private DateTime _date;
        private int _version;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public NestingInfos() { }

        #region IEquatable<NestingInfos>
        /// <summary>
        /// Delegates to the == operator so that all equality paths share one rule.
        /// </summary>
        public bool Equals(NestingInfos other) {
            return (this == other);
        }
        #endregion

        #region Override methods
        public override bool Equals(object other) {

            // A null or differently typed argument fails the is test and yields false.
            if (!(other is NestingInfos)) return false;
            return (this == (NestingInfos)other);
        }

        public override int GetHashCode() {
            // Because + binds tighter than ^, this computes the Code hash XOR (Date hash +
            // Version). It uses the same three fields as ==, so equal instances get equal hashes.
            return (Code.GetHashCode() ^ Date.GetHashCode() + Version);
        }
        #endregion

        #region Operators
        public static bool operator ==(NestingInfos left, NestingInfos right) {
            // Two nulls are equal, and a single null is unequal to any instance.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) { return true; }
            if (ReferenceEquals(left, null)) { return false; }
            if (ReferenceEquals(right, null)) { return false; }
            // True only when Code, Version and Date all match. Code is compared with ordinal
            // string equality.
            if (left.Code == right.Code)
                if (left.Version == right.Version)
                    if (left.Date == right.Date) { return true; }
                    else { return false; }
            return false;
        }

        public static bool operator !=(NestingInfos left, NestingInfos right) {
            return !(left == right);
        }
        #endregion


    }

    public class NestingInfosList : List<NestingInfos> {

        public static NestingInfosList GetNestingInfosList(string agiFilePath) {

            // The v1000 path fills only Code and Version, while the XML path fills only Code and
            // Date.
            if (ActcutManager.DetectedVersion == ActcutVersion.v1000) {
                return GetNestingInfos_AC10(agiFilePath);
            } else {
                return GetNestingInfosListFromActCut(agiFilePath);
            }
        }

        private static NestingInfosList GetNestingInfos_AC10(string filePath) {

            NestingInfos ni;
            NestingInfosList list = new NestingInfosList();

            AgiApplicationProxy agiApp = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null));
            // Each key becomes Code and each value becomes Version, while Date stays
            // DateTime.MinValue. A null or empty result yields an empty list.
            var infosLists = agiApp.Obj.ReadAgiVersions(filePath);
            if (infosLists != null && infosLists.Count > 0) {
                foreach (var pair in infosLists) {
                    ni = new NestingInfos();
                    ni.Code = pair.Key;
                    ni.Version = pair.Value;

                    list.Add(ni);
                }
            }

            return list;
        }

        public static NestingInfosList GetNestingInfosListFromActCut(string agiFilePath) {

            NestingInfosList list = new NestingInfosList();

            // A missing file yields an empty list rather than an exception.
            if (File.Exists(agiFilePath)) {

                XmlDocument doc = new XmlDocument();
                // With no resolver, the document does not fetch external DTDs or entities that the
                // file references.
                doc.XmlResolver = null;
                doc.Load(agiFilePath);

                // The path is relative to the document, so only CodesData children of a root
                // element named Agisub are read, in document order.
                foreach (XmlNode nestingInfosNode in doc.SelectNodes("Agisub/CodesData")) {
                    NestingInfos nestingInfo = new NestingInfos();

                    nestingInfo.Code = nestingInfosNode.Attributes["Code"].Value;
                    try {
                        // Parsed with the OS culture, so the stored text has to match that
                        // culture's date format. On failure the error is logged, Date stays
                        // DateTime.MinValue and the entry is still added. Version is never set on
                        // this path and stays 0.
                        nestingInfo.Date = DateTime.Parse(nestingInfosNode.Attributes["Date"].Value, Variables.CurrentOSCulture);
                    } catch (Exception ex) {
                        Log.WriteLog(ex, "GetNestingInfosListFromActCut");
                    }
                    list.Add(nestingInfo);
                }
            }

            return list;
        }
    }

    public class NestingInfosListComparer {

        /// <summary>
        /// Snapshot taken once at construction; IsEqual never refreshes it.
        /// </summary>
        private NestingInfosList _currentInfos;

        public NestingInfosList CurrentInfos { get { return _currentInfos; } }

        public NestingInfosListComparer(string agiFilePath) {
            _currentInfos = NestingInfosList.GetNestingInfosList(agiFilePath);
        }

        public bool IsEqual(string agiFilePath) {
            NestingInfosList otherInfos = NestingInfosList.GetNestingInfosList(agiFilePath);
            if (_currentInfos != null) {
                // The comparison is positional, so the same entries in a different order count as
                // different. For example, [A, B] against [B, A] returns false at index 0.
                if (_currentInfos.Count == otherInfos.Count) {
                    for (int i = 0; i < _currentInfos.Count; i++) {
                        if (_currentInfos[i] != otherInfos[i]) {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
            return false;
        }
    }


}
