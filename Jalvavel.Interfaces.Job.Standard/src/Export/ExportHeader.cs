/*
 * Builds the header row of the export from an ExportOptions instance, as a list of column-index
 * and title pairs. Each index is read from the matching column-index property of the options, so
 * the header follows the column layout the options hold. Each title goes through
 * Traduction.TradWord, so the caption shown depends on the active translation.
 */
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Job.Standard.Export
{
    internal class ExportHeader
    {
        private ExportHeaderList _titles;

        public ExportHeaderList Titles
        {
            get
            {
                return _titles;
            }
            set
            {
                _titles = value;
            }
        }

        /// <summary>
        /// The indices are integers copied when the header is built, so later changes to the
        /// options are not seen in Titles until a new header is created.
        /// </summary>
        public ExportHeader(ExportOptions options)
        {
            // Sixteen columns get a title, kept in this order; if two options share an index, both
            // pairs stay, since the list never removes duplicates.
            Titles = new ExportHeaderList 
            {
                {options.FabricationJobColumnIndex , Traduction.TradWord("Projet")},
                {options.NestingNumberColumnIndex , Traduction.TradWord("N° de métré")},
                {options.BarNumberColumnIndex , Traduction.TradWord("N° de barre")},
                {options.ProfileNameColumnIndex , Traduction.TradWord("Nom du profil")},
                {options.MaterialNameColumnIndex , Traduction.TradWord("Nom du matériau")},
                {options.BarLengthColumnIndex , Traduction.TradWord("Barre")},
                {options.BarQuantityColumnIndex , Traduction.TradWord("Qte. barres")},
                {options.RemnantColumnIndex , Traduction.TradWord("Chute")},
                {options.ProjectNameColumnIndex , Traduction.TradWord("Projet")},
                {options.DrawingNameColumnIndex , Traduction.TradWord("Dessin")},
                {options.AssemblyNameColumnIndex , Traduction.TradWord("Ens.")},
                {options.PartNameColumnIndex , Traduction.TradWord("Piéce")},
                {options.PartLengthColumnIndex , Traduction.TradWord("Longueur")},
                {options.NestedQuantityColumnIndex , Traduction.TradWord("Qte. Nestée")},
                {options.Comment1ColumnIndex , Traduction.TradWord("Commentaire 1")},
                {options.Comment2ColumnIndex , Traduction.TradWord("Commentaire 2") }
            };
        }
    }
}
