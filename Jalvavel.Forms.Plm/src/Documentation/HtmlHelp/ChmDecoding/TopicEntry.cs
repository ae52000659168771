/*
 * Holds the raw offsets of one topic record and one URL-table record from a compiled help file,
 * and turns them into strings on demand through the associated CHMFile. TopicEntry.Title reads the
 * file's strings table at its title offset. Locale reads the URL table at its own offset to get an
 * UrlTableEntry, whose URL in turn reads the URL-string data. Every lookup returns String.Empty
 * instead of null when the file, the table or the looked-up value is missing.
 */
using System;

namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp.ChmDecoding {
    #region TopicEntry

    public sealed class TopicEntry {

        private Int32  _entryOffset;
        private Int32  _tocidxOffset;
        private Int32  _titleOffset;
        private Int32  _urltableOffset;
        private Int32  _visibilityMode;
        private Int32  _unknownMode;
        private CHMFile _associatedFile;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create entries; all
        /// fields are set here and never changed afterwards.
        /// </summary>
        internal TopicEntry(Int32 entryOffset, Int32 tocidxOffset, Int32 titleOffset, Int32 urltableOffset, Int32 visibilityMode, Int32 unknownMode, CHMFile associatedFile) {
            _entryOffset    = entryOffset;
            _tocidxOffset   = tocidxOffset;
            _titleOffset    = titleOffset;
            _urltableOffset = urltableOffset;
            _visibilityMode = visibilityMode;
            _unknownMode    = unknownMode;
            _associatedFile = associatedFile;
        }

        #region Properties

        internal CHMFile ChmFile {
            get { 
                return _associatedFile; 
            }
        }

        internal Int32 EntryOffset {
            get { 
                return _entryOffset; 
            }
        }

        public String Title {
            get {
                if(_associatedFile == null)
                    return String.Empty;
                if(_associatedFile.StringsFile == null)
                    return String.Empty;
                // The title offset indexes the strings table directly, so no string is stored in
                // the entry itself.
                String s = _associatedFile.StringsFile[_titleOffset];
                if(s == null) return String.Empty;
                return s;
            }
        }
        
        public String Locale {
            get {
                if(_associatedFile == null)
                    return String.Empty;
                if(_associatedFile.UrltblFile == null)
                    return String.Empty;
                // Locale is taken from the URL-table entry at _urltableOffset and yields that
                // entry's URL, not a separate locale value.
                UrlTableEntry e = _associatedFile.UrltblFile[_urltableOffset];
                if(e == null) return String.Empty;
                if(e.URL == "") return String.Empty;
                return e.URL;
            }
        }

        #endregion

    }

    #endregion

    #region UrlTableEntry

    internal sealed class UrlTableEntry {

        private Int32  _entryOffset;
        private UInt32 _uniqueID;
        private Int32  _topicIndex;
        private Int32  _urlstrOffset;
        private CHMFile  _associatedFile;

        /// <summary>
        /// Unlike TopicEntry, the unique ID comes first and the entry offset second, so arguments
        /// must be passed in this order.
        /// </summary>
        internal UrlTableEntry(UInt32 uniqueID, Int32 entryOffset, Int32 topicIndex, Int32 urlstrOffset, CHMFile associatedFile) {
            this._uniqueID      = uniqueID;
            this._entryOffset   = entryOffset;
            this._topicIndex    = topicIndex;
            this._urlstrOffset  = urlstrOffset;
            this._associatedFile = associatedFile;
        }

        #region Properties

        internal UInt32 UniqueID {
            get { return _uniqueID; }
        }

        internal Int32 EntryOffset {
            get { return _entryOffset; }
        }

        public String URL {
            get {
                if(this._associatedFile == null)
                    return String.Empty;
                if(this._associatedFile.UrlstrFile == null)
                    return String.Empty;
                // The URL text is read only when the property is requested, not at construction,
                // so each call repeats the lookup.
                String s = this._associatedFile.UrlstrFile.GetURLatOffset(this._urlstrOffset);
                if(s == null) return String.Empty;
                return s;
            }
        }

        #endregion        

    }

    #endregion

}
