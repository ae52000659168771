/*
 * Holds the inputs for a macro file import: macro file references, an integer id and two flags,
 * read-only after construction. The path constructor infers the file type and wraps one reference
 * in an array, while the array constructor keeps the caller's array itself.
 */
using ValvoNia.Cad;
using System;

namespace Jalvavel.Processes.Plm.Macro
{
    public class MacroFileImporterArgs
    {
        /// <summary>
        /// Matches enum names case-insensitively as substrings of the whole path, directories
        /// included, in the order Notch, Pamet, Bcl, Element; the first hit wins, so a path
        /// containing both "bcl" and "element" yields Bcl. A null path throws on ToLower.
        /// </summary>
        MacroFileType MacroFileTypeFromString( string p)
        {
            if(p.ToLower().Contains( Enum.GetName(typeof(MacroFileType),MacroFileType.Notch).ToLower()))
            {
                return MacroFileType.Notch;
            }
            if(p.ToLower().Contains(Enum.GetName(typeof(MacroFileType), MacroFileType.Pamet).ToLower()))
            {
                return MacroFileType.Pamet;
            }
            if(p.ToLower().Contains(Enum.GetName(typeof(MacroFileType), MacroFileType.Bcl).ToLower()))
            {
                return MacroFileType.Bcl;
            }
            if (p.ToLower().Contains(Enum.GetName(typeof(MacroFileType), MacroFileType.Element).ToLower()))
            {
                return MacroFileType.Element;

            }
            // A path matching no name throws instead of picking a default.
            throw new Exception("Na macro file se neda aplikovat MacroFileType");
        }
        public MacroFileImporterArgs( string filePath, int wsId, bool moreDebugLog=false, bool pegasoCnc=false)
        {
           
            MacroFileReference mfr = new MacroFileReference( filePath, MacroFileTypeFromString(filePath), true);

            _macroFileAndSource= new MacroFileReference[] { mfr };

            _extraLogForDebug = moreDebugLog;

            _wsId = wsId;

            _pegasoCnc = pegasoCnc;
        }

        /// <summary>
        /// PegasoCnc stays false with this constructor.
        /// </summary>
        public MacroFileImporterArgs(MacroFileReference[] macroFileReferences, int wsId, bool moreDebugLog = false)
        {
            _macroFileAndSource= macroFileReferences;

            _extraLogForDebug = moreDebugLog;

            _wsId = wsId;
        }


        MacroFileReference[] _macroFileAndSource;
        public MacroFileReference[] MacroFileReferences { get => _macroFileAndSource; }

        bool _extraLogForDebug;
        public bool ExtraLogForDebug { get => _extraLogForDebug; }

        int _wsId;
        public int WsId { get => _wsId; }

        bool _pegasoCnc;
        public bool PegasoCnc { get => _pegasoCnc; }
    }
}
