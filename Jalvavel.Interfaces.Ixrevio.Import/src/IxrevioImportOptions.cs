/*
 * Holds the settings for an Ixrevio file import: a wrapped Autocad 2D ImportOptions object plus
 * five tool values. Unite and WriteDebugFile read and write straight through to the wrapped
 * object, so they depend on it being present. The parameterless constructor builds that object,
 * fills its header table through LoadHeader and sets the tool defaults. The copy constructor runs
 * that first and then overwrites every field from the source, and Clone goes through the copy
 * constructor.
 */
using ElnoRa.Link;
using System;

namespace Jalvavel.Interfaces.Ixrevio.Import
{
    [Serializable]
    public class IxrevioImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Built by the parameterless constructor and replaced by the copy constructor or the
        /// BaseImportOptions setter; the header table, unit and debug flag are stored here rather
        /// than in this class.
        /// </summary>
        private Jalvavel.Interfaces.Plm.Autocad2D.Import.ImportOptions baseImportOptions;

        /// <summary>
        /// Plain stored values with no range checks; the parameterless constructor sets ToolB 20,
        /// ToolBT 76, ToolC 45, ToolLM 4 and ToolR 12.
        /// </summary>
        private double toolB;
        private double toolBT;
        private double toolC;
        private double toolLM;
        private double toolR;

        /// <summary>
        /// Fixed to false whatever the other settings hold, so this options type never reports
        /// imported files as deletable.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;
        public Jalvavel.Interfaces.Plm.Autocad2D.Import.ImportOptions BaseImportOptions
        {
            get { return baseImportOptions; }
            set { baseImportOptions = value; }
        }
        /// <summary>
        /// No backing field here: the value is the wrapped options' Unit, so assigning a different
        /// BaseImportOptions also changes what this returns.
        /// </summary>
        public ValvoNia.Base.Enums.Unite Unite
        {
            get { return baseImportOptions.Unit; }
            set { baseImportOptions.Unit = value; }
        }
        public bool WriteDebugFile
        {
            get { return baseImportOptions.WriteDebugFile; }
            set { baseImportOptions.WriteDebugFile = value; }
        }
        public double ToolB
        {
            get => toolB;
            set => toolB = value;
        }

        public double ToolBT
        {
            get => toolBT;
            set => toolBT = value;
        }

        public double ToolC
        {
            get => toolC;
            set => toolC = value;
        }

        public double ToolLM
        {
            get => toolLM;
            set => toolLM = value;
        }

        public double ToolR
        {
            get => toolR;
            set => toolR = value;
        }

        /// <summary>
        /// baseImportOptions must exist before LoadHeader runs, since LoadHeader writes into its
        /// HeaderOptions; the tool assignments around the LoadHeader call do not depend on it.
        /// </summary>
        public IxrevioImportOptions()
        {
            baseImportOptions = new Plm.Autocad2D.Import.ImportOptions();

            ToolC = 45;
            LoadHeader();
            ToolB = 20;
            ToolLM = 4;
            ToolBT = 76;
            ToolR = 12;
        }

        /// <summary>
        /// The chained this() first builds a fresh wrapped object with a loaded header and default
        /// tools, then every field is overwritten from the source. For example, a source with ToolB
        /// 30 yields ToolB 30, not the default 20, and the header table is the source's, not the
        /// one LoadHeader just built.
        /// </summary>
        public IxrevioImportOptions(IxrevioImportOptions clone) : this()
        {
            baseImportOptions = clone.baseImportOptions;
            toolB = clone.ToolB;
            toolBT = clone.ToolBT;
            toolC = clone.ToolC;
            toolLM = clone.ToolLM;
            toolR = clone.ToolR;
        }

        /// <summary>
        /// Clears the header table before adding rows, so calling it again rebuilds the same set
        /// instead of appending duplicates. Each row carries its own index, a label translated
        /// through TradWord and a default value. Rows are appended in call order, which places 15
        /// and 16 ahead of 12, 13 and 14.
        /// </summary>
        public void LoadHeader()
        {
            baseImportOptions.HeaderOptions.HeaderTable.Clear();
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(0, ValvoNia.Base.Traduction.TradWord("Name PIH Map"), "PIH_MAP_NAME"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(1, ValvoNia.Base.Traduction.TradWord("Writing PIH Map"), "PIH_MAP_NAME"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(2, ValvoNia.Base.Traduction.TradWord("Result Corner"), "PIH_MAP_NAME"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(3, ValvoNia.Base.Traduction.TradWord("Creation Date"), "PIH_MAP_NAME"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(4, ValvoNia.Base.Traduction.TradWord("N° Map"), "M1  N°"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(5, ValvoNia.Base.Traduction.TradWord("Map Metier index"), "PIH_MAP_NAME"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(6, ValvoNia.Base.Traduction.TradWord("Map N° revision"), "PIH_MAP_NAME"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(7, ValvoNia.Base.Traduction.TradWord("Date creation"), "DATE"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(8, ValvoNia.Base.Traduction.TradWord("Date of last revision"), "YYMMDD"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(9, ValvoNia.Base.Traduction.TradWord(StringResources.LookupString(15865)), StringResources.LookupString(15822)));
            // The block name is a separate setting from the table, so the Clear above does not
            // reset it; only this assignment does.
            baseImportOptions.HeaderOptions.HeaderBlocName = "IXREVIO_PIH_MAP_NAME";
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(10, ValvoNia.Base.Traduction.TradWord("IXREVIO plane drawing n°"), "MO/015481/ETU/INST/0002"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(11, ValvoNia.Base.Traduction.TradWord("IXREVIO dwg last revision #"), "E"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(15, ValvoNia.Base.Traduction.TradWord("Concrete Bloc height pillar "), "1,8"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(16, ValvoNia.Base.Traduction.TradWord("Average height measure"), "00,00"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(12, ValvoNia.Base.Traduction.TradWord("High Cable Column on overhead (m)"), "6,7"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(13, ValvoNia.Base.Traduction.TradWord("Total Cable Column on overhead (m)"), "13,4"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(14, ValvoNia.Base.Traduction.TradWord("High conductor pillar"), "6,4"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(17, ValvoNia.Base.Traduction.TradWord("Total Pillars Columns Heigth"), "Total Pillars Columns Heigth"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(18, ValvoNia.Base.Traduction.TradWord("Total Pylon height from civil engineeing level to bottum of crosarm"), "Total Pylon height from civil engineeing level to bottum of crosarm"));
            baseImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(19, ValvoNia.Base.Traduction.TradWord("Last Purpose"), "Last Purpose"));
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor, typed as object to match the
        /// overridden member.
        /// </summary>
        public override object Clone()
        {
            return new IxrevioImportOptions(this);
        }
    }
}
