/*
 * Lets a named group of tools rewrite notch macros, either as part macros or as macros in a CCam's
 * Notch list. The public Transform methods check that the macro matches the group's Name before
 * passing it to the subclass's OnTransform, and for a CCam they also require the macro to be in
 * cam.Notch and the profile to be rectangular. MacroToolsList keys the groups by Name and builds
 * them from a Config. It indexes the config's tools by Guid, maps each configured macro name to a
 * concrete type, creates an instance, and fills it with the listed tools whose shape the group
 * accepts.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Alridex.NotchTool.Serialization;
using System;

namespace Jalvavel.Processes.Plm.NotchTool
{
    [System.Diagnostics.DebuggerDisplay("[{this.Name}] {this.Shape} Overlap={this.Overlap}")]
    public abstract class MacroTools : System.Collections.Generic.List<Tool>
    {
        /// <summary>
        /// Runs only after Transform has validated the macro; callers treat a true result as "the
        /// macro was changed".
        /// </summary>
        protected abstract bool OnTransform(PartMacro notchMacro);
        protected abstract bool OnTransform(CCam cam, ValvoNia.Cad.Cam.Blocs.CamMacro macro);

        /// <summary>
        /// Shapes this group accepts; GetFromConfig adds a configured tool only when its Shape
        /// appears here.
        /// </summary>
        public ToolShape[] Shapes
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Subclasses are created by Activator.CreateInstance with no arguments, so each needs a
        /// public parameterless constructor that passes its name and shapes here.
        /// </summary>
        public MacroTools(string name, params ToolShape[] shapes)
        {
            this.Name = name;
            this.Shapes = shapes;
        }

        public bool Transform(PartMacro notchMacro)
        {
            if (notchMacro == null)
                throw new ArgumentNullException(nameof(notchMacro));

            // Only OPERATION macros whose name exactly equals this group's Name are accepted.
            if (notchMacro.Type != PartMacroType.OPERATION || notchMacro.Name != this.Name)
                throw new ArgumentException(nameof(notchMacro));

            return this.OnTransform(notchMacro);
        }

        public bool Transform(CCam cam, ValvoNia.Cad.Cam.Blocs.CamMacro macro)
        {
            if (cam == null)
                throw new ArgumentNullException(nameof(cam));
            if (macro == null)
                throw new ArgumentNullException(nameof(macro));
            // The macro must already belong to this cam's Notch collection and carry this group's
            // name.
            if (!(cam.Notch.Contains(macro) && macro.nom == this.Name))
                throw new ArgumentException(nameof(macro));

            // Non-rectangular profiles are rejected before the subclass sees them.
            if (cam.Shape.Category != Profile_Category.Rectangular)
                throw new ArgumentException(nameof(cam));

            return this.OnTransform(cam, macro);
        }
    }

    /// <summary>
    /// Keyed by MacroTools.Name, so adding two groups with the same name throws; GetFromConfig
    /// merges duplicates instead.
    /// </summary>
    public class MacroToolsList : System.Collections.ObjectModel.KeyedCollection<string, MacroTools>
    {
        public MacroToolsList()
        {
        }

        protected override string GetKeyForItem(MacroTools item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            return item.Name;
        }

        /// <summary>
        /// Builds a fresh list on each call; config macros with no matching type or no usable tools
        /// produce no entry.
        /// </summary>
        public static MacroToolsList GetFromConfig(Config config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));

            MacroToolsList macroToolsList = new MacroToolsList();
            var toolNames = new System.Collections.Generic.Dictionary<Guid, Tool>();

            // When several tools share a Guid, the first one wins and later ones are ignored.
            foreach (var toolToAdd in config.Tools)
                if (!toolNames.ContainsKey(toolToAdd.Guid))
                    toolNames.Add(toolToAdd.Guid, toolToAdd);

            var allTypes = GetAllType();
            foreach (var toolToRegister in config.Macros)
            {
                // Macro names missing from the GetAllType table are skipped silently.
                if (!allTypes.ContainsKey(toolToRegister.Name))
                    continue;

                bool overlaps = false;
                // The key used below is the Name the instance's constructor sets, not the config
                // entry's name.
                MacroTools macroTools = (MacroTools)Activator.CreateInstance(allTypes[toolToRegister.Name]);
                if (macroToolsList.Contains(macroTools.Name))
                {
                    // A group with this name already exists, so the new instance is dropped and
                    // the tools are appended to the existing group.
                    macroTools = macroToolsList[macroTools.Name];
                    overlaps = true;
                }
                var shapesAvailable = new System.Collections.Generic.List<ToolShape>(macroTools.Shapes);
                var toolGuids = toolToRegister.Tools;
                int i = 0;
                for (; i < toolGuids.Length; i++)
                {
                    var guid = toolGuids[i];
                    // Guids that no configured tool has are skipped; a Guid listed twice adds the
                    // same tool twice.
                    if (toolNames.ContainsKey(guid))
                    {
                        var newTool = toolNames[guid];
                        if (shapesAvailable.Contains(newTool.Shape))
                            macroTools.Add(newTool);
                    }
                }
                // An empty new group is not stored, so a later config entry with the same name
                // creates a fresh instance and may still register it.
                if (!overlaps && macroTools.Count > 0)
                {
                    macroToolsList.Add(macroTools);
                }
            }
            return macroToolsList;
        }

        /// <summary>
        /// Returns a new dictionary on each call, with ordinal, case-sensitive keys.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, Type> GetAllType()
        {
            return new System.Collections.Generic.Dictionary<string, Type>()
            {
                { "MAC_NLI03", typeof(Jalvavel.Processes.Plm.NotchTool.Macros.NLI03MacroTools) },
                { "MAC_NLF03", typeof(Jalvavel.Processes.Alridex.NotchTool.Macros.NLF03MacroTools) },
                { "MAC_NRI03", typeof(Jalvavel.Processes.Plm.NotchTool.Macros.NRI03MacroTools) },
                { "MAC_NRF03", typeof(Jalvavel.Processes.Plm.NotchTool.Macros.NRF03MacroTools) },
                { "MAC_NRI01", typeof(Jalvavel.Processes.Plm.NotchTool.Macros.NRI01MacroTools) },
                { "MAC_NRF01", typeof(Jalvavel.Processes.Plm.NotchTool.Macros.NRF01MacroTools) },
            };
        }
    }
}
