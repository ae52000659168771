/*
 * Adds the public plug-in surface for options and licensing to the export, and fills SVG previews
 * into bar programs and their pieces. Options come in through SetOptions or DeserializeOptions,
 * are edited in the options dialog, and go out through GetOptions or SerializeOptions; the dialog
 * will not open without a valid feature license. MakeProgramForCommand goes through each program
 * object, finds its nest bar from an id inside the program name, renders a bar preview, and then
 * renders part previews for the related pieces that still lack one. Pieces are matched to a
 * program through the content equality of ProgramPiece.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.IO;
using ValvoNia.Base.Extensions;

using NormeLin;
using NormeLin.Base;
using Jalvavel.Fnc;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cn;
using ValvoNia.Services.Cad.Modeler;

using Jalvavel.Hmi.Models;

using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

using VelviLor;

using Jalvavel.Interfaces.Plm.Telsazo.Export;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    public partial class Export : IProjectExport
    {
        #region ProgramPiece

        /// <summary>
        /// Value key built from five identifying strings. List.Contains uses the default equality
        /// comparer, which calls this IEquatable Equals, so a newly built key matches a piece by
        /// its content rather than by reference.
        /// </summary>
        [DebuggerDisplay("{Contract}/{Project}/{Drawing}/{Assembly}/{Part}")]
        private class ProgramPiece : IEquatable<ProgramPiece>
        {
            public string Contract { get; set; }
            public string Project { get; set; }
            public string Drawing { get; set; }
            public string Assembly { get; set; }
            public string Part { get; set; }

            public ProgramPiece(string contract, string project, string drawing, string assembly, string part)
            {
                this.Contract = contract;
                this.Project = project;
                this.Drawing = drawing;
                this.Assembly = assembly;
                this.Part = part;
            }

            /// <summary>
            /// Compares all five strings with ordinal string equality, so the comparison is
            /// case-sensitive and two null fields count as equal.
            /// </summary>
            public bool Equals(ProgramPiece other)
            {
                return this.Contract == other.Contract
                    && this.Project == other.Project
                    && this.Drawing == other.Drawing
                    && this.Assembly == other.Assembly
                    && this.Part == other.Part;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Show dialog to change options
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            // An unlicensed plug-in throws instead of returning a dialog result.
            if (CheckLicense() == false)
                throw new ProtectException();

            DialogResult result = DialogResult.None;

            // The manager edits the current options under the read-only flag. Load must run before
            // ShowDialog, and the manager is disposed once the dialog closes.
            using (FormExportOptionsManager dlgManager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                dlgManager.Load();
                result = dlgManager.ShowDialog();
            }

            return result;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept. Any options object that
            // is not an ExportOptions throws.
            if (options != null)
            {
                ExportOptions optionsExport = options as ExportOptions;

                if (optionsExport == null)
                    throw new ArgumentOutOfRangeException();

                this.options = optionsExport;
            }
        }

        public LinkOptions GetOptions()
        {
            return this.options;    
        }

        public string SerializeOptions()
        {
            // Make a XML string from properties of export    
            return LinkDllLoader.Serialize(this.options);
        }

        public void DeserializeOptions(string xml)
        {
            // Create properties of export from XML string of options
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            // Unreadable or mismatched XML falls back to default options, so options is never left
            // null here.
            if (this.options == null)
                this.options = new ExportOptions();
        }

        /// <summary>
        /// Indicates if export plug-in is licensed or not.
        /// </summary>
        /// <returns>True is licensed; false otherwise.</returns>
        public bool CheckLicense()
        {
            // Licensed only when feature info exists and reports itself valid.
            return this.featureInfo != null && this.featureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        #endregion

        /// <summary>
        /// Add the svg previews to the bar programs and to their pieces.
        /// </summary>
        /// <param name="barProgram">Lists of programs and pieces.</param>
        private void MakeProgramForCommand(ObjectsListCollection barProgram)
        {
            // Programs are taken only from the first list whose Type is ProgramObject.
            IEnumerable<ProgramObject> programObjects = barProgram.Where(c => c.Type == nameof(ProgramObject)).Select(ol => ol as ObjectsList<ProgramObject>).FirstOrDefault().Objects;

            foreach (ProgramObject programObject in programObjects)
            {
                string[] programParts = programObject.Name.Split('_');

                // The bar id is the third underscore-separated token of the program name, so
                // "A_B_17" gives "17". It must parse as an integer, or int.Parse below throws.
                string idBar = programParts[2];

                //
                // Get information about the nestbar.
                //
                NestBar_Row nestBar = this.nestBarTable.FirstOrDefault(c => c.NES_ID.ToInt32(0) == int.Parse(idBar));

                // A program whose bar is not in the nest bar table gets no bar preview, and its
                // pieces are not processed.
                if (nestBar == null)
                    continue;

                ValvoNia.Cad.Cam3D.Cam3D cam3D = nestBar.GetCam3DRowManager().GetCam3D(NormeLin.Cam3DUpdateLevel.GraphicsPreview);

                // Dots in project, drawing, assembly and part names become underscores before the
                // part lookup below, so FindByName searches the underscored names.
                foreach (Project project in cam3D.ProjectStructure.Projects)
                    project.Name = project.Name.Replace('.', '_');

                foreach (Drawing d in cam3D.ProjectStructure.Drawings)
                    d.Name = d.Name.Replace('.', '_');

                foreach (Assembly a in cam3D.ProjectStructure.Assemblies)
                    a.Name = a.Name.Replace('.', '_');

                foreach (Part p in cam3D.ProjectStructure.Parts)
                    p.Name = p.Name.Replace('.', '_');

                //
                // Add SVG.
                //
                var modeler = Modeler3D.GetInstance();

                using (var stream = new MemoryStream())
                {
                    // With no cuttings nothing is written, and the program's SVGEntity ends up as
                    // an empty string.
                    if (cam3D.Optimizing.Cuttings.Count > 0)
                        modeler.GetRensarenBarPreview(cam3D.Optimizing.Cuttings.First(), previewStyle, previewStreamFormat, representationMode, stream);

                    var reader = new StreamReader(stream);

                    // Rendering leaves the stream position at the end, so it must be reset or
                    // ReadToEnd returns nothing.
                    stream.Position = 0;

                    programObject.SVGEntity = reader.ReadToEnd();
                }

                //
                // Get the pieces.
                //
                var barPieceIdentifiers = programObject.RelatedPieces.Select(rp => new ProgramPiece(rp.Contract, rp.Project, rp.Drawing, rp.Assembly, rp.Part)).ToList();

                //
                // Export Part images.
                //
                PieceObject[] pieceObjects = barProgram.Where(c => c.Type == nameof(PieceObject)).Select(ol => ol as ObjectsList<PieceObject>).SelectMany(ol => ol.Objects).Where(po => barPieceIdentifiers.Contains(new ProgramPiece(po.Contract, po.Project, po.Drawing, po.Assembly, po.Part))).ToArray();

                // Only pieces that share all five identifiers with one of this program's related
                // pieces are visited.
                foreach (var pieceObject in pieceObjects)
                {
                    // A piece keeps an existing SVG unless the SVG is blank or equals the marker
                    // "Exported". A piece shared by several programs is therefore rendered only
                    // once.
                    if (string.IsNullOrWhiteSpace(pieceObject.SVGEntity) == false &&
                        pieceObject.SVGEntity != "Exported")
                        continue;

                    //
                    // Get the svg preview of the part.
                    //
                    string partName = pieceObject.Part;
                    Part part = null;

                    // Parts held in structureParts take precedence over the bar's own project structure.
                    if (this.structureParts.ContainsKey(partName))
                    {
                        // A part found here is used as is, without stripping the suffix or
                        // replacing dots.
                        part = this.structureParts[partName];
                    }
                    else
                    {
                        //
                        // Remove the two-character suffix from the part name.
                        //
                        if (partName.EndsWith("01") == true ||
                            partName.EndsWith("02") == true ||
                            partName.EndsWith("03") == true ||
                            partName.EndsWith("04") == true)
                        {
                            // Only the suffixes 01 to 04 are stripped, so "P1203" becomes "P12"
                            // while "P1205" is looked up unchanged.
                            partName = partName.Substring(0, partName.Length - 2);
                        }

                        part = cam3D.ProjectStructure.Parts.FindByName(pieceObject.Project, partName);
                    }
                    
                    // When no part is found, the piece keeps whatever SVGEntity it already had.
                    if (part != null)
                    {
                        using (var stream = new MemoryStream())
                        {
                            modeler.GetRensarenPartPreview(part, previewStyle, previewStreamFormat, representationMode, stream);

                            var reader = new StreamReader(stream);

                            // The stream is rewound for the same reason as for the bar preview.
                            stream.Position = 0;

                            pieceObject.SVGEntity = reader.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
