/*
 * Registers a fixed set of string-typed part fields on a collection the caller passes in, as part
 * of the AgiApplication partial class. CreatePartFields makes 28 Create calls in a fixed order,
 * each with a key, a label passed through Traduction.TradWord, the agiConstStringField type and an
 * empty string. The collection is typed dynamic, so each Create call is bound at run time rather
 * than checked by the compiler. A null collection makes the method return without doing anything.
 */
using System.IO;
using System.Windows.Forms;
using System;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Collections;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication, IActcutBaseApplication, IDisposable
    {
        // Create part fields if they do not exist
        protected void CreatePartFields(dynamic partFields)
        {

            // Null is the only input guarded against; with null the method creates nothing and,
            // since it returns void, the caller gets no sign that the step was skipped.
            if (partFields != null)
            {
                // Because partFields is dynamic, a misspelled member or a mismatched argument list
                // surfaces as a runtime binder exception at this first call, not as a build error.
                // There is no try/catch, so an exception from any call stops the sequence and
                // leaves every later field uncreated.
                partFields.Create(
                    "FCLENG",
                    Traduction.TradWord("Longueur étoffe (FCLENG)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // AGI_tU, AGI_tV and AGI_tW form a per-axis group of displacement values, where
                // the key suffix names the axis and the label repeats it.
                partFields.Create(
                    "AGI_tU",
                    Traduction.TradWord("Valeur de déplacement (Axe U)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_tV",
                    Traduction.TradWord("Valeur de déplacement (Axe V)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_tW",
                    Traduction.TradWord("Valeur de déplacement (Axe W)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // Rotation is held as a string field like all the others, so any numeric parsing
                // is left to whatever reads it.
                partFields.Create(
                    "AGI_rZ",
                    Traduction.TradWord("Rotation (En degrés)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // AGI_mL, AGI_mLV and AGI_mLW are the per-axis mirror distance group; the U key
                // carries no axis suffix while the V and W keys append one.
                partFields.Create(
                    "AGI_mL",
                    Traduction.TradWord("Distance miroir (Axe U)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mLV",
                    Traduction.TradWord("Distance miroir (Axe V)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mLW",
                    Traduction.TradWord("Distance miroir (Axe W)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // This key reuses the label text given to AGI_tU, so in any list shown by label
                // the two entries read alike and only the key tells them apart.
                partFields.Create(
                    "AGI_mL_negolduv",
                    Traduction.TradWord("Valeur de déplacement (Axe U)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mL_negOlduv_v",
                    Traduction.TradWord("Distance miroir (V)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mL_negOlduv_w",
                    Traduction.TradWord("Distance miroir (W)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // AGI_X, AGI_Y and AGI_Z use bare axis letters as keys, unlike the U, V and W
                // groups before them, and carry labels from the mirror distance family.
                partFields.Create(
                    "AGI_X",
                    Traduction.TradWord("Distance miroir (Axe X)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_Y",
                    Traduction.TradWord("Distance miroir (Axe Y)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_Z",
                    Traduction.TradWord("Distance miroir (Axe Z)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // This key joins the U, V and W suffixes into one field rather than one per axis,
                // as AGI_ShiftXYZ does at the end.
                partFields.Create(
                    "AGI_mL_negOlduvw",
                    Traduction.TradWord("Distance miroir (UVW)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // The mu group matches the U, V and W layout of the mL group, but its labels
                // describe the distance as a percentage; the value is still a string field.
                partFields.Create(
                    "AGI_mu_u",
                    Traduction.TradWord("Distance miroir en pourcentage (Axe U)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mu_v",
                    Traduction.TradWord("Distance miroir en pourcentage (Axe V)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mu_w",
                    Traduction.TradWord("Distance miroir en pourcentage (Axe W)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // The mW keys cover plane entries for six axis letters, with plain AGI_mW standing
                // for W and the others named by suffix.
                partFields.Create(
                    "AGI_mW",
                    Traduction.TradWord("Plane W (Miroir)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mW_U",
                    Traduction.TradWord("Plane U (Miroir)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mW_V",
                    Traduction.TradWord("Plane V (Miroir)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mW_X",
                    Traduction.TradWord("Plane X (Miroir)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mW_Y",
                    Traduction.TradWord("Plane Y (Miroir)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_mW_Z",
                    Traduction.TradWord("Plane Z (Miroir)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // The Shift group covers module offsets for each of the U, V and W axes, followed
                // by one combined X, Y, Z entry.
                partFields.Create(
                    "AGI_ShiftU",
                    Traduction.TradWord("Offset du module mobile (Axe U)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_ShiftV",
                    Traduction.TradWord("Offset du module mobile (Axe V)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                partFields.Create(
                    "AGI_ShiftW",
                    Traduction.TradWord("Offset du module mobile (Axe W)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);

                // As the last call, this field is created only if every earlier Create call
                // returned without throwing.
                partFields.Create(
                    "AGI_ShiftXYZ",
                    Traduction.TradWord("Offset du module mobile (Axe X,Y,Z)"),
                    SolrozoConstants.FieldType.agiConstStringField,
                    String.Empty);
            }
        }
    }
}
