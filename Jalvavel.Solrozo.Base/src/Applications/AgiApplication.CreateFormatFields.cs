/*
 * Registers a fixed list of generic format fields on a caller-supplied dynamic field collection,
 * pairing each field name with a translated label and a field type. Text fields get an empty
 * default, and the three affair identifiers use a longer CreateField call with extra arguments.
 * Because the collection is dynamic, each call is bound at run time, so a collection without a
 * matching CreateField fails only when this method runs.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Applications
{
	internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
	{
		// creation des champs de format genrique
		protected void CreateFormatFields(dynamic formatFields)
		{
			// A null collection is skipped silently, so the caller gets no fields and no error.
			if (formatFields != null)
			{
				// definie les zones communs de format
				formatFields.CreateField("trigramme", Traduction.TradWord("trigramme"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("acronyme", Traduction.TradWord("acronyme"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("designation", Traduction.TradWord("designation"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("titre", Traduction.TradWord("titre"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				// The field name has no accent but the translation key passed to TradWord is
				// "marché", so renaming one does not change the other.
				formatFields.CreateField("marche", Traduction.TradWord("marché"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("client", Traduction.TradWord("client"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("refClient", Traduction.TradWord("refClient"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("maitreOuvrage", Traduction.TradWord("maitreOuvrage"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("maitreOeuvre", Traduction.TradWord("maitreOeuvre"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("titreOuvrage", Traduction.TradWord("titre de l'ouvrage"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				// The three Id fields are long-typed and use the seven-argument form, passing
				// true, false and 0 after the empty default, while every text field passes only
				// four arguments.
				formatFields.CreateField("Id_main", Traduction.TradWord("Affaire principale"), SolrozoConstants.FieldType.agiConstLongField, string.Empty, true, false, 0);
				// The label uses the "Affaire" translation key, as this field holds the long
				// identifier of the affair.
				formatFields.CreateField("Id", Traduction.TradWord("Affaire"), SolrozoConstants.FieldType.agiConstLongField, string.Empty, true, false, 0);
				// The translation key is spelled "Affaire parrent", and changing that spelling
				// changes which translation TradWord looks up.
				formatFields.CreateField("Id_behind", Traduction.TradWord("Affaire parrent"), SolrozoConstants.FieldType.agiConstLongField, string.Empty, true, false, 0);
				formatFields.CreateField("nomEntreprise", Traduction.TradWord("Nom entreprise"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("fournisseur", Traduction.TradWord("Fournisseur"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("NumeroDevis", Traduction.TradWord("Numéro devis"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("NumeroAC", Traduction.TradWord("Numéro AC"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("NumeroBC", Traduction.TradWord("Numéro BC"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("NumeroBL", Traduction.TradWord("Numéro BL"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("NumeroTranmission", Traduction.TradWord("Numéro transmission"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				// Each ref field from here on reuses the translation key of a Numero field above,
				// so each pair shows the same label and differs only by field name. For example,
				// refDevis and NumeroDevis both show "Numéro devis".
				formatFields.CreateField("refDevis", Traduction.TradWord("Numéro devis"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("refAc", Traduction.TradWord("Numéro AC"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("refBc", Traduction.TradWord("Numéro BC"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				formatFields.CreateField("refLivr1", Traduction.TradWord("Numéro BL"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
				// The last field pairs refTransmission with NumeroTranmission through the shared
				// "Numéro transmission" key, although the two field names are spelled differently.
				formatFields.CreateField("refTransmission", Traduction.TradWord("Numéro transmission"), SolrozoConstants.FieldType.agiConstStringField, string.Empty);
			}
		}
	}
}
