/*
 * Loads a macro INI file into per-profile lists of MacroIniLine objects, and writes such lists
 * back out as INI text. While loading it also builds lookup tables that link each macro name to a
 * normalized bitmap name, and a flat list of profile and macro pairs. Build turns the per-profile
 * lists into a fresh IniFile, which Write saves to disk and GetBuffer returns as text.
 * LoadFromCam3D replaces all loaded state with macros taken from Cam3D part macros; after that
 * only the profile lists and the flat list are filled again.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ValvoNia.Cad.Macro.Ini
{

    /// <summary>
    /// Part Macro File /Normal Macro Files/
    /// </summary>
    public class IniMacroFile
    {
        /// <summary>
        /// The hidden texts read by id (IniMacroFile.MacroLines[id]). It decodes nothing: it hands
        /// the id on to the ResourceStrings runtime linked into this project, as jm.fwd does.
        /// </summary>
        internal static readonly HiddenLines MacroLines = new HiddenLines();

        internal sealed class HiddenLines
        {
            /// <summary>
            /// Each lookup calls ResourceStrings.Get with the id; this class keeps no cache of its
            /// own.
            /// </summary>
            public string this[int id] => ResourceStrings.Get(id);
        }

        /// <summary>
        /// Keyed by profile name with the "FNC" prefix removed. The key is upper-cased when read
        /// from a file, and is used as given by Cam3DHelper when loaded from Cam3D. Build writes
        /// one section for each key.
        /// </summary>
        private Dictionary<String, List<MacroIniLine>> macros = new Dictionary<String, List<MacroIniLine>>();
        private Dictionary<String, String> header = new Dictionary<String, String>();
        private List<Tuple<String, MacroIniLine>> lines = new List<Tuple<String, MacroIniLine>>();
        private Dictionary<String, List<String>> macrosByBmp = new Dictionary<String, List<String>>();
        /// <summary>
        /// Maps each macro name to the bitmap name of the first macro seen with that name; later
        /// duplicates do not replace it.
        /// </summary>
        private Dictionary<String, String> bmpMacro = new Dictionary<String, String>();

        #region Macro Properties for Ini Class
        public Dictionary<string, string> HeaderKeys
        {
            get { return header; }
        }

        /// <summary>
        /// The properties hand out the live collections, so a caller's changes affect what Build
        /// writes. LoadFromCam3D replaces these instances, so references taken before that call no
        /// longer reflect the object.
        /// </summary>
        public Dictionary<String, List<MacroIniLine>> MacroByProfile
        {
            get { return macros; }
        }

        /// <summary>
        /// Lines
        /// </summary>
        public List<Tuple<String, MacroIniLine>> Lines
        {
            get { return lines; }
        }

        /// <summary>
        /// Macro list by Bmp
        /// </summary>
        public Dictionary<String, List<String>> MacroListByBmpName
        {
            get { return macrosByBmp; }
        }


        /// <summary>
        /// Bmp list by Macro
        /// </summary>
        public Dictionary<String, String> BmpListByMacroName
        {
            get { return bmpMacro; }
        }
        #endregion


        public bool Write(MacroFileType fileType, String path, bool overwriteExistingFile)
        {
            // The existence check looks at the target path.
            // Saving is refused whenever that target file exists and
            // overwriteExistingFile is false.
            bool fileExist = File.Exists(path);
            // Returns false without touching the file; otherwise the result is whatever SaveAs
            // reports.
            if(fileExist && !overwriteExistingFile)
                return false;

            return Build(fileType).SaveAs(path); ;
        }


        public String GetBuffer(MacroFileType fileType)
        {
            return Build(fileType).GetAll();
        }

        /// <summary>
        /// Create an empty IniMacroFile class
        /// </summary>
        public IniMacroFile()
        {

        }

        /// <summary>
        /// Create an IniMacroFile class and read file
        /// </summary>
        public IniMacroFile(MacroFileType fileType)
        {
            IniFile ini = new IniFile();

            // The file is looked up under Param.sBaseFolder, with the enum's description as its
            // file name.
            ini.Open(Path.Combine(Param.sBaseFolder, fileType.GetDescription()), TrimValueStyle.NONE);

            ReadIni(ini, fileType);
        }

        public IniMacroFile(StreamReader stream, MacroFileType fileType)
        {
            IniFile ini = new IniFile();

            ini.Open(stream, TrimValueStyle.NONE);

            ReadIni(ini, fileType);
        }

        /// <summary>
        /// Get Macro Info when exist
        /// </summary>
        /// <param name="profileCategory"></param>
        /// <param name="macroName"></param>
        /// <returns></returns>
        public MacroIniLine GetByProfileCategoryAndName(String profileCategory, String macroName)
        {
            MacroIniLine value = null;

            // The key match uses the dictionary's default case-sensitive comparer, and ReadIni
            // stores keys upper-cased, so a lower-case category finds nothing. Returns the first
            // macro whose name matches, or null.
            if (macros != null && macros.ContainsKey(profileCategory))
            {
                value = macros[profileCategory].FirstOrDefault(m => m.MacroName == macroName);
            }

            return value;
        }

        /// <summary>
        /// Verify if Ini file exist
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static bool IniFileExist(MacroFileType fileType)
        {
            return File.Exists(Path.Combine(Param.sBaseFolder, fileType.GetDescription()));
        }

        #region Write Ini File
        /// <summary>
        /// Buid Ini file by MacroByProfile info
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private Base.Ini.IniFile Build(MacroFileType fileType)
        {
            IniFile value = new IniFile();

            value.Add(new IniLine(value, @"[HEADER]"));
            // The timestamp uses the invariant culture, so the header text does not depend on the
            // machine's regional settings.
            value.Add(new IniLine(value, @"FILETYPE = " + fileType.GetDescription() + @" -- " + DateTime.Now.ToString(@" yyyy-MM-dd HH:mm", DateTimeFormatInfo.InvariantInfo)));
            value.Add(new IniLine(value, @"PROGRAM = " + AppDomain.CurrentDomain.FriendlyName + @" - ( SP 3 Assembler Macro File Editor Utility )" + PackageVersion.GetVersionString("") + @" - ( SP 3 Assembler Macro File Editor Utility )"));
            value.Add(new IniLine(value, @"[HEADER]"));
            value.Add(new IniLine(value, System.Environment.NewLine));
            value.Add(new IniLine(value, @"MACROS=ALL"));

            foreach (var fncProfile in macros.Keys)
            {
                value.Add(new IniLine(value, @"[FNC" + fncProfile + @"]"));

                // Starting from Undefined means a leading run of Undefined-group macros gets no
                // separator comment. Every later change of group adds a blank line, a comment
                // naming the group and another blank line.
                PartMacroGroup lastGroup = PartMacroGroup.Undefined;

                // The sort by group and then number keeps each group contiguous, which the
                // change-of-group test relies on.
                foreach (MacroIniLine pm in macros[fncProfile].OrderBy(m => m.Group).ThenBy(m => m.MacroNumber))
                {
                    if (lastGroup != pm.Group)
                    {
                        if (pm.Group != PartMacroGroup.Undefined)
                        {
                            value.Add(new IniLine(value, ""));
                            value.Add(new IniLine(value, @";---------------------------- Macros - (" + pm.Group.ToString()));
                            value.Add(new IniLine(value, ""));
                        }
                    }

                    //Verify if valid
                    if (!String.IsNullOrEmpty(pm.ToString()))
                        value.Add(new IniLine(value, pm.ToString()));

                    lastGroup = pm.Group;
                }

                value.Add(new IniLine(value, System.Environment.NewLine));
            }

            return value;
        }
        #endregion

        #region Read Ini File
        /// <summary>
        /// Ini Macro File
        /// </summary>
        /// <param name="ini"></param>
        /// <returns></returns>
        private void ReadIni(IniFile ini, MacroFileType fileType)
        {
            String bmpName = null;

            if (ini == null)
                return;

            try
            {
                Boolean headerFound = false;

                // The first section for which GetKeys(";") returns nothing becomes the header; its
                // key-value pairs go into the header map, and a repeated name keeps the last
                // value. After that, sections whose name lacks "FNC" are skipped.
                foreach (var section in ini.GetSectionCollection())
                {
                    if (!section.Key.Contains(@"FNC") & headerFound)
                        continue;

                    if (section.Value.GetKeys(@";").Count == 0)
                    {
                        if (!headerFound)
                        {
                            headerFound = true;
                            foreach (var key in section.Value)
                                header[key.Value.Name] = key.Value.Value;
                            continue;
                        }
                    }

                    string fncProfile = section.Key.Replace(@"FNC", string.Empty).ToUpper();

                    if (fncProfile.StartsWith("COMAU")) // Discard Comau
                        continue;

                    if (fncProfile == @"FILE")
                        continue;

                    // Only single-character profiles or names containing "TRJ" get through. For
                    // example, "FNCA" gives "A", "FNCTRJ1" gives "TRJ1", and "FNCXY" is skipped.
                    if (fncProfile.Length > 1)
                    {
                        if (!fncProfile.Contains(@"TRJ"))
                            continue;
                    }

                    if (fncProfile == @"BLANK")
                        continue;

                    // A second section that maps to the same profile makes Add throw. The general
                    // catch below then wraps that error with the file type's description.
                    macros.Add(fncProfile, new List<MacroIniLine>());

                    foreach (var pair in section.Value)
                    {
                        if (!pair.Key.StartsWith(@"PART_MACRO_"))
                            continue;

                        String key = pair.Key.Replace(@"PART_MACRO_", string.Empty).ToUpper();
                        // This assumes the raw line starts with the upper-cased key followed by "
                        // = ". If the spacing or case differs, Replace leaves the line unchanged
                        // and ReadLine gets the whole line.
                        String value = pair.Value.Line.Replace(pair.Key.ToUpper() + @" = ", string.Empty);

                        MacroIniLine macro = new MacroIniLine(key);

                        macro.ReadLine(value);

                        macros[fncProfile].Add(macro);

                        //
                        // Interface Or IPI Type Macros
                        //
                        bmpName = macro.BmpFileName;

                        //
                        // Profile and type bitmap
                        //
                        if (!bmpName.Contains(@"TP"))
                        {
                            int index = bmpName.IndexOf('_');
                            if (index != -1)
                            {
                                bmpName = bmpName.Remove(index, bmpName.Length - index);
                            }
                        }

                        // Old bitmap names
                        if (bmpName.Contains(@"_Old"))
                            bmpName = bmpName.Replace(@"_Old", "");

                        //
                        // Remove angle actuators
                        //

                        if (fileType == default(MacroFileType) || fileType == MacroFileType.Mill)
                        {
                            Boolean continueSearch = false;

                            while (continueSearch == false && bmpName.Length > 0)
                            {
                                continueSearch = true;

                                var lastChar = bmpName.Last();

                                if (lastChar != 'A' && lastChar != 'B' && !char.IsDigit(lastChar))
                                {
                                    continueSearch = false;
                                    bmpName = bmpName.Substring(0, bmpName.Length - 1);
                                }
                            }
                        }


                        //
                        // Make recognition list
                        //
                        if (bmpName.Length > 0)
                        {
                            if (!macrosByBmp.ContainsKey(bmpName))
                                macrosByBmp.Add(bmpName, new List<String>());

                            // Each bitmap's list holds each macro name at most once.
                            if (macrosByBmp.ContainsKey(bmpName))
                                if (!macrosByBmp[bmpName].Contains(macro.MacroName))
                                    macrosByBmp[bmpName].Add(macro.MacroName);

                            if (!bmpMacro.ContainsKey(macro.MacroName))
                                bmpMacro.Add(macro.MacroName, bmpName);

                            lines.Add(new Tuple<string, MacroIniLine>(fncProfile, macro));
                        }
                    }
                }
            }
            catch (IniMacroFileException e1)
            {
                throw e1;
            }
            catch (Exception e2)
            {
                // Any other failure, including a null bitmap name or a duplicate profile, is
                // rethrown as a general Exception with the original as its inner exception.
                throw new Exception(@" Error at IniMacroFile.ctor(IniFile) for fileType: " + fileType.GetDescription(), e2);
            }
        }


        #endregion

        #region By Cam3D

        /// <summary>
        /// ReWrite this class with current profile macro list
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="macros"></param>
        public void LoadFromCam3D(MacroFileType fileType, Dictionary<SectionType, List<PartMacro>> macros)
        {
            MacroIniLine line = null;

            // The parameter named macros hides this field, so this. is needed to reach the field.
            // The header and both bitmap maps are cleared and not filled again, so Build writes
            // only the macros passed in here.
            this.macros = new Dictionary<String, List<MacroIniLine>>();

            header = new Dictionary<String, String>();
            bmpMacro = new Dictionary<String, String>();
            macrosByBmp = new Dictionary<String, List<String>>();
            lines = new List<Tuple<String, MacroIniLine>>();

            foreach(var pair in macros.Keys)
            {
                // Section types for which no profile name comes back are ignored. Several section
                // types that map to the same name are merged into one list.
                String profileName = Cam3DHelper.GetFncProgarlaVel(pair);

                if (!String.IsNullOrEmpty(profileName))
                {
                    // The ordering matches Build's group-then-number sort, so the flat lines list
                    // follows the same order as the written file.
                    foreach(var macro in macros[pair].OrderBy(m => m.GetGroup()).ThenBy(m => m.GetNumber()))
                    {
                        line = new MacroIniLine();

                        line.LoadFromPartMacro(macro);

                        if (!this.macros.ContainsKey(profileName))
                            this.macros.Add(profileName, new List<MacroIniLine>());

                        this.macros[profileName].Add(line);

                        //
                        // Keep lines
                        lines.Add(new Tuple<string, MacroIniLine>(profileName, line));

                    }
                }
            }
        }

        #endregion
    }
}
