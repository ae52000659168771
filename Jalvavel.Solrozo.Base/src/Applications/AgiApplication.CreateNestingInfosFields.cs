/*
 * Registers a fixed set of nesting-information fields on a caller-supplied collection, handed over
 * as a dynamic object. Each field gets a key, a label passed through Traduction.TradWord, a
 * field-type constant and a default value. All calls resolve at runtime, so the collection must
 * expose AddGm and a string indexer.
 */
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        #region Protected Methods

        /// <summary>
        /// A null collection makes the method return without doing anything. Because the parameter
        /// is dynamic, an object lacking AddGm or the indexer fails only when the call runs, not at
        /// compile time.
        /// </summary>
        protected void CreateNestingInfosFields(dynamic nestingInfosFields)
        {
            if (nestingInfosFields != null)
            {
                // Keys are registered exactly as spelled, such as "materialuTexture" and
                // "consommsation". Changing a spelling changes the key the field is stored under.
                nestingInfosFields.AddGm("nomNesting", Traduction.TradWord("Nom du nesting"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("version", Traduction.TradWord("Version du nesting"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("afficheChuteOuChute", Traduction.TradWord("Affiche chute ou chute"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("customerDim", Traduction.TradWord("Dim Customer"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("customerShape", Traduction.TradWord("Shape Customer"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("materialShape", Traduction.TradWord("Shape Material"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("customerTexture", Traduction.TradWord("Texture Customer"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("materialuTexture", Traduction.TradWord("Texture material"), SolrozoConstants.FieldType.agiConstStringField, "");
                // "customerClient" is the only key checked first: it is added only when the
                // indexer returns null, so an existing entry keeps its label and default. Every
                // other key goes to AddGm without such a check.
                if (nestingInfosFields["customerClient"] == null)
                {
                    nestingInfosFields.AddGm("customerClient", Traduction.TradWord("Client"), SolrozoConstants.FieldType.agiConstStringField, "");
                }
                nestingInfosFields.AddGm("customerOF", Traduction.TradWord("OF"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("customerComment", Traduction.TradWord("Commentaire"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("customerLot", Traduction.TradWord("Lot"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("customerRef", Traduction.TradWord("Ref"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("surfReelle", Traduction.TradWord("Surface reel"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("surfChutes", Traduction.TradWord("Surface chute"), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("surfNecessaires", Traduction.TradWord("..."), SolrozoConstants.FieldType.agiConstStringField, "");
                // This is the one long-typed field, with default 0; every other field is a string
                // defaulting to "".
                nestingInfosFields.AddGm("consommsation", Traduction.TradWord("Consommsation"), SolrozoConstants.FieldType.agiConstLongField, 0);
                nestingInfosFields.AddGm("delPuzzle", Traduction.TradWord("..."), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("delPuzzleProd", Traduction.TradWord("..."), SolrozoConstants.FieldType.agiConstStringField, "");
                nestingInfosFields.AddGm("delReel", Traduction.TradWord("Delta en reel"), SolrozoConstants.FieldType.agiConstStringField, "");
            }
        }

        #endregion Protected Methods
    }
}
