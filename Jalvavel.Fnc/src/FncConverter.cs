/*
 * Converts between the CFnc file model and Cam3D projects. A static two-level lookup of macro
 * information, first by profile category and then by macro name, is either set directly or filled
 * lazily from MacoInfosLoader the first time a check needs it. ResetMacroInfo clears it, so the
 * next check loads it again. ToCam3D accepts a CFnc or a file path and hands the data to
 * ConvertToCam3D. The ToFnc overloads build a CFnc with one material, an optional profile and one
 * part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Macro;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Fnc.Tools;

namespace Jalvavel.Fnc
{
    public static partial class FncConverter
    {
        /// <summary>
        /// Holds macro information keyed first by ProfileCategory and then by Name. Null means it
        /// has not been loaded yet, and the map is shared by every caller of this static class.
        /// </summary>
        static Dictionary<string, Dictionary<string, IMacroInfo>> _lookUpMacroInfo;

        /// <summary>
        /// Macroinformacje będą wczytywane leniwie z wykorzystaniem podanego loadera za każdym razem, gdy zażąda się rekonwersji
        /// </summary>
        public static Func<IEnumerable<IMacroInfo>> MacoInfosLoader { get; set; }
        /// <summary>
        /// Ustawia macroinformacje, które będą użyte przy rekonwersji. Jeżeli nie ustawi się informacji, to wtedy przy rekonwersji do makra domyślne
        /// zostaną wstawione z wartościami defaultowymi nie bazując na ilości parametrów.
        /// </summary>
        public static void SetMacroInfo(IEnumerable<IMacroInfo> macros)
        {
            // Each call builds a new map and discards the previous one, so macros from an earlier
            // call are not merged in.
            _lookUpMacroInfo = new Dictionary<string, Dictionary<string, IMacroInfo>>();
            foreach (var macro in macros)
            {

                Dictionary<string, IMacroInfo> items = null;
                if (_lookUpMacroInfo.ContainsKey(macro.ProfileCategory))
                    items = _lookUpMacroInfo[macro.ProfileCategory];
                else
                {
                    items = new Dictionary<string, IMacroInfo>();
                    _lookUpMacroInfo.Add(macro.ProfileCategory, items);
                }

                // When two macros share a category and a name, only the first one encountered is
                // kept and later duplicates are silently ignored.
                if (!items.ContainsKey(macro.Name))
                    items.Add(macro.Name, macro);

            }
        }

        /// <summary>
        /// Resetuje informacje o macroinformacjach, które zostaną załadowane przy następnej rekonwersji.
        /// </summary>
        public static void ResetMacroInfo()
        {
            // After a reset, the next CheckMacroInfoExisted call runs MacoInfosLoader again if one
            // is set.
            _lookUpMacroInfo = null;
        }

        private static bool CheckMacroInfoExisted(string category, string selectedName)
        {
            // Loads the map only when nothing is cached and a loader exists.
            if(_lookUpMacroInfo == null &&  MacoInfosLoader != null)
                SetMacroInfo(MacoInfosLoader());

            // Throws if the map was never set and no loader is available to fill it.
            if (_lookUpMacroInfo == null)
                throw new InvalidOperationException();

            // Returns true only when both the category and the name within that category are
            // present.
            return _lookUpMacroInfo.ContainsKey(category) && _lookUpMacroInfo[category].ContainsKey(selectedName);
        }

        private static List<PartChamfer> _partChamfers;

        /// <summary>
        /// Converts fnc to <see cref="ValvoNia.Cad.Cam3D.Cam3D"/> list.
        /// </summary>
        /// <param name="fnc">The fnc.</param>
        public static List<ValvoNia.Cad.Cam3D.Cam3D> ToCam3D(CFnc fnc)
        {

            // A null input gives a null result instead of an exception.
            if (fnc != null)
                return ConvertToCam3D(fnc);
            return null;
        }

        /// <summary>
        /// Convert fnc's path to <see cref="ValvoNia.Cad.Cam3D.Cam3D"/> list.
        /// </summary>
        /// <param name="fncPath">The fnc path.</param>
        public static List<ValvoNia.Cad.Cam3D.Cam3D> ToCam3D(string fncPath)
        {
            // A missing file gives null rather than throwing.
            if (File.Exists(fncPath))
            {
                var fnc = new CFnc(fncPath);
                // The finally block closes the file even when Read throws, and conversion starts
                // only after the file is closed.
                try
                {
                    fnc.Read();
                }
                finally
                {
                    fnc.CloseFile();
                }
                return ToCam3D(fnc);
            }
            return null;
        }

        /// <summary>
        /// Convert <see cref="ValvoNia.Cad.Cam3D.Cam3D"/> to <see cref="CFnc"/> object.
        /// </summary>
        /// <param name="cam3D">The Cam3D.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException">cam3D</exception>
        public static CFnc ToFnc(this ValvoNia.Cad.Cam3D.Cam3D cam3D, object options = null, bool graphic = false)
        {
            if (cam3D == null)
                throw new ArgumentNullException();

            // Only the som, d1 and dx types can be converted; any other type throws.
            if (cam3D.Type != Cam3DType.som && cam3D.Type != Cam3DType.d1 && cam3D.Type != Cam3DType.dx)
                throw new ArgumentOutOfRangeException(nameof(cam3D));

            // Only a boolean true narrows the output to the six listed blocks. Null, false or a
            // non-bool object keeps All.
            var convertFncBlocks = ConvertFncBlocks.All;
            if (options != null)
                if (options is bool) 
                    if ((bool)options)
                        convertFncBlocks = ConvertFncBlocks.Head | ConvertFncBlocks.Macro | ConvertFncBlocks.Notch | ConvertFncBlocks.Milling | ConvertFncBlocks.SpMacro | ConvertFncBlocks.MacroFold;


            // Returns null when the project has no parts.
            if (cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
            {
                var fnc = new CFnc();

                // From here on the method reads from the clone instead of from the cam3D argument.
                var cam3d = (ValvoNia.Cad.Cam3D.Cam3D) cam3D.Clone();

                // Only the first material is written. Without materials, a material named
                // "Default" is used instead.
                if (cam3d.BaseData.Materials != null && cam3d.BaseData.Materials.Count > 0)
                    fnc.Materials.Add(cam3d.BaseData.Materials.GetFirst().ToFnc());
                else
                    fnc.Materials.Add(new ValvoNia.Cad.Cam3D.BaseData.Material("Default").ToFnc());

                // The profile is optional, and only the first one is written.
                if (cam3d.BaseData.Profiles != null && cam3d.BaseData.Profiles.Count > 0)
                    fnc.Profiles.Add(cam3d.BaseData.Profiles.GetFirst().ToFnc());

                // Only the first part of the project is converted.
                fnc.Parts.Add(
                    cam3d.ProjectStructure.Parts.GetFirst()
                    .ToFnc(convertFncBlocks, graphic: graphic));

                return fnc;
            }
            return null;
        }

        /// <exception cref="ArgumentNullException"></exception>
        public static CFnc ToFnc(this Part part, object options = null, bool graphic = false)
        {
            if (part == null)
                throw new ArgumentNullException();
            // The part must belong to a Cam3D project, whose part list is checked below.
            if (part.ItemCam3D == null)
                throw new ArgumentNullException();


            var convertFncBlocks = ConvertFncBlocks.All;
            if (options != null)
                if (options is bool)
                    if ((bool)options)
                        convertFncBlocks = ConvertFncBlocks.Head | ConvertFncBlocks.Macro | ConvertFncBlocks.Notch | ConvertFncBlocks.Milling | ConvertFncBlocks.SpMacro | ConvertFncBlocks.MacroFold;

            // The owning project's part list only gates the conversion; the part that is converted
            // is always the one passed in.
            if (part.ItemCam3D.ProjectStructure.Parts != null && part.ItemCam3D.ProjectStructure.Parts.Count > 0)
            {
                var fnc = new CFnc();

                if (part.GetMaterial() != null)
                    fnc.Materials.Add(part.GetMaterial().ToFnc());
                else
                    fnc.Materials.Add(new ValvoNia.Cad.Cam3D.BaseData.Material("Default").ToFnc());

                if (part.GetProfile() != null)
                    fnc.Profiles.Add(part.GetProfile().ToFnc());

                fnc.Parts.Add(part
                    .ToFnc(convertFncBlocks, graphic: graphic));

                return fnc;
            }
            return null;
        }

         

        /// <exception cref="ArgumentNullException"></exception>
        public static MatEntity ToFnc(this ValvoNia.Cad.Cam3D.BaseData.Material camMaterial, Dictionary<string,string> lutName = null)
        {
            if (camMaterial == null)
                throw new ArgumentNullException();
            var materialEntity = new MatEntity();

            var name = camMaterial.Name.Trim();
            if (lutName != null)
            {
                // The key is the current entry count converted with base 36. For example, the
                // third material added to an empty table gets the key made from 2. Dictionary.Add
                // throws if the table already holds that key.
                var key = ConversionFunctions.ConvertToBase(lutName.Keys.Count, 36);
                lutName.Add(key, name);
                materialEntity.M = key;
            }
            else
            {
                // Without a lookup table, the trimmed material name is stored directly.
                materialEntity.M = name;
            }
            materialEntity.WS = camMaterial.Density;
            return materialEntity;
        }
    }
}
