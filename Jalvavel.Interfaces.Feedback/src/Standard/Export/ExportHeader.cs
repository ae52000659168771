/*
 * Builds the header titles for the export from the column positions in ExportOptions, pairing each
 * index with text passed through Traduction.TradWord. ExportHeader fills an ExportHeaderList once
 * in its constructor using collection-initializer syntax, which works because ExportHeaderList
 * supplies a two-argument Add. The list keeps insertion order, not column order, so a writer
 * placing titles must use each pair's key. Indices set to -1 in the options still produce an
 * entry, keyed -1.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Jalvavel.Processes.Api.Model.Link;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Interfaces.Feedback.Standard.Export
{
    /// <summary>
    /// The options are read only during construction, so later changes to their indices do not
    /// reach Titles.
    /// </summary>
    internal class ExportHeader
    {
        public ExportHeaderList Titles { get; set; }

        /// <summary>
        /// Contract name, cast, planned casting and planned location get no title here, although
        /// ExportOptions has indices for them.
        /// </summary>
        public ExportHeader(ExportOptions options)
        {
            // With default options, entity type is keyed 0 and section 7, while material name,
            // drawing name and the other unplaced fields are added with key -1.
            Titles = new ExportHeaderList
            {
                {options.EntityTypeColumnIndex, Traduction.TradWord("Type d'enregistrement")},
                {options.WorkstationColumnIndex, Traduction.TradWord("Poste")},
                {options.StartDateColumnIndex, Traduction.TradWord("Date de debut")},
                {options.StartTimeColumnIndex, Traduction.TradWord("Temps de debut)")},
                {options.FinishedDateColumnIndex, Traduction.TradWord("Date de fin")},
                {options.FinishedTimeColumnIndex, Traduction.TradWord("Temps de fin")},
                {options.FabricationJobColumnIndex, Traduction.TradWord("Job de fabrication)")},
                {options.ProfileNameColumnIndex, Traduction.TradWord("Section")},
                {options.MaterialNameColumnIndex, Traduction.TradWord("Type d'acier")},
                {options.PartLengthColumnIndex, Traduction.TradWord("Longueur de la piececoupée")},
                {options.PartWidthColumnIndex, Traduction.TradWord("Largeur de la piece coupée")},
                {options.OperatorNameColumnIndex, Traduction.TradWord("Nom de l'opérateur")},
                {options.TotalTimeColumnIndex, Traduction.TradWord("Temps total de la piece")},
                {options.CuttingTimeColumnIndex, Traduction.TradWord("Temps de coupe")},
                {options.DrillingTimeColumnIndex, Traduction.TradWord("Temps de salle percées")},
                {options.AlarmColumnIndex, Traduction.TradWord("Nombre d'alarmes")},
                {options.RemnantColumnIndex, Traduction.TradWord("Chute produite")},
                {options.ProjectNameColumnIndex, Traduction.TradWord("Nom du no de projet")},
                {options.DrawingNameColumnIndex, Traduction.TradWord("Nom du plan")},
                {options.AssemblyNameColumnIndex, Traduction.TradWord("Nom de l'ensemble")},
                {options.PartNameColumnIndex, Traduction.TradWord("Nom de la piece")},
                {options.NestingNameColumnIndex, Traduction.TradWord("Nom de barre")},
                {options.PartWeightColumnIndex, Traduction.TradWord("Poids unitaire")},
                {options.PartCmtColumnIndex, Traduction.TradWord("Commentaire")},
                {options.TotalPartQtyColumnIndex, Traduction.TradWord("Quantité de pièces par barre")},
                {options.TotalPartWeightColumnIndex, Traduction.TradWord("Poids total")},
                {options.PartSourceProjectColumnIndex, Traduction.TradWord("Nom du no de projet")},
                {options.PartSourcePartColumnIndex, Traduction.TradWord("Nom de pièce virtuelle")}
            };
        }
    }

    /// <summary>
    /// A plain list rather than a dictionary, so repeated or negative indices sit side by side
    /// without throwing.
    /// </summary>
    internal class ExportHeaderList : List<KeyValuePair<int, string>>
    {
        /// <summary>
        /// Lets the initializer write {index, text} pairs; each call appends and never replaces an
        /// existing key.
        /// </summary>
        public void Add(int index, string headerText)
        {
            base.Add(new KeyValuePair<int, string>(index, headerText));
        }
    }
}
