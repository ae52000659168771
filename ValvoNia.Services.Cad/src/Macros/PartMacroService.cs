/*
 * Static entry points for part macros: loading the macro services, writing an INI macro file built
 * from macros grouped by section type, and overloads of GetPartMacroSolids for a macro, a macro
 * with an explicit profile, or a whole part. The profile overload builds a temporary Cam3D of type
 * PartMacro holding one profile, one profile item and one part, attaches a clone of the macro, and
 * passes that clone to the single-macro overload.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;
using de = devDept.Eyeshot.Entities;

namespace ValvoNia.Services.Cad.Macros
{
    public static class PartMacroService
    {
        public static void InitService()
        {
            ValvoNia.Cad.Macro.MacroService.LoadMacroServices();
        }

        /// <summary>
        /// A fresh IniMacroFile is loaded first and then written; overwrite is passed to Write
        /// unchanged.
        /// </summary>
        public static void CreateMacroIniFile(MacroFileType macroType, Dictionary<SectionType, List<PartMacro>> macros, string path, bool overwrite)
        {
            IniMacroFile iniProd = new IniMacroFile();
            iniProd.LoadFromCam3D(macroType, macros);
            iniProd.Write(macroType, path, overwrite);
        }
        /// <summary>
        /// Versione con scorniciatura di default del profilo del pezzo
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public static List<de.Entity> GetPartMacroSolids(PartMacro macro)
        {
            if (macro is null)
                throw new ArgumentNullException("macro");

            Part p = macro.GetPart();
            if (p?.GetProfile() is null)
                throw new ArgumentNullException("part");

            return null;
        }
        /// <summary>
        /// Versione argomento profilo. Quando vuoi usare uno scorniciatura di default o modificata
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public static List<de.Entity> GetPartMacroSolids(PartMacro macro, Profile profile)
        {
            if (macro is null)
                throw new ArgumentNullException("macro");

            if (profile is null)
                throw new ArgumentNullException("profile");
            // Create new cam3D
            Cam3D cam = new Cam3D(Cam3DType.PartMacro);
            Profile p = profile.Clone() as Profile;
            cam.BaseData.Profiles.Add(profile);
            // The profile item points to the profile by id and the part points to the item by id,
            // so the part reaches its profile through this chain inside the new Cam3D.
            PartProfileItem profileItem = new PartProfileItem
            {
                ProfileId = p.Id
            };
            cam.ProfileItems.PartProfileItems.Add(profileItem);
            Part part = new Part();
            cam.ProjectStructure.Parts.Add(part);
            part.ProfileItemId = profileItem.Id;
            // The clone, not the caller's macro, is attached as tooling and passed on.
            PartMacro mm = macro.Clone() as PartMacro;
            part.AddTooling(mm, -1);
            return GetPartMacroSolids(mm);
        }

        public static Dictionary<int, List<de.Entity>> GetPartMacroSolids(Part part)
        {
            if (part is null)
                throw new ArgumentNullException("profile");

            Dictionary<int, List<de.Entity>> solidsDictionary = new Dictionary<int, List<de.Entity>>();


            PartToolings ptls = part.GetToolings();

            // Keys are each macro's index in the part's Macros list; macros whose result is null
            // get no entry, so keys can have gaps, and a part without toolings yields an empty
            // dictionary.
            for (int i = 0; ptls is not null && i < ptls.Macros.Count; i++)
            {
                List<de.Entity> ret = GetPartMacroSolids(ptls.Macros[i]);
                if (ret is not null)
                    solidsDictionary.Add(i, ret);
            }
            return solidsDictionary;
        }

        public static List<PartContour> GetPartContour(Part part)
        {
            // Both the part and its profile must be present, otherwise ArgumentNullException is
            // thrown.
            if (part is null)
                throw new ArgumentNullException("part");

            if (part.GetProfile() is null)
                throw new ArgumentNullException("profile");
            return null;
        }
    }
}
