using System.Collections.Generic;
using ValvoNia.Base.Enums;
using NormeLin.Base.DocLink;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// Repository gérant les données liées au mobile (peut les consulter uniquement).
    /// </summary>
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        ///  Retourne les unités.
        /// </summary>
        /// <returns></returns>
        public List<Unit> GetAllUnits()
        {
            // Units are built from every value of the Unite enum, so adding a member there adds it
            // to the list sent to the phone.
            var Units = new List<Unit>();
            foreach (Unite unite in Unite.GetValues(typeof(Unite)))
            {
                // -1 is skipped, so a Unite member with that value never reaches the unit picker.
                if ((int)unite != -1)
                {
                    Units.Add(new Unit(unite));
                }
            }

            return Units;
        }

        public Unit GetUnit(int unit)
        {
            // The int is cast without a range check, so a number outside Unite, -1 included, still
            // yields a Unit.
            return new Unit((Unite)unit);
        }
        

        /// <summary>
        /// Récupère les documents d'un dossier
        /// </summary>
        /// <param name="cpyId">Dossier</param>
        /// <param name="docTypes">Types des documents</param>
        /// <param name="entityKey">Clé de l'entité</param>
        /// <returns></returns>
        public List<Document> GetNestingDocument(int cpyId, int entityKey, string[] docTypes = null)
        {
            // Runs before any lookup, so a failed configuration check stops the method before the
            // database is read.
            CheckEdmConfig();

            var documents = new List<Document>();

            // Récupération des documents liés au nesting
            var nestingDocs = DocLink_Factory.GetForNesting(
                entityKey,
                sqlConnection);
            
            // On parcourt les documents du nesting
            if (nestingDocs != null &&
                nestingDocs.Count > 0)
            {
                // A null or empty result from the factory leaves the list empty rather than null.
                foreach (var row in nestingDocs)
                {
                    // DOC_NUM is cast to int, and documents that GetDocument returns as null, such
                    // as those filtered out by docTypes, are dropped silently.
                    var doc = GetDocument(cpyId, (int)row.DOC_NUM, 0, docTypes);
                    if (doc != null)
                    {
                        documents.Add(doc);
                    }
                }
            }

            return documents;
        }
    }
}
