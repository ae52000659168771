using System.ComponentModel;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    /// <summary>
    /// Columns of another version's shipping views that ShipmentComponentView_Factory selects and then
    /// unlocks by name. Nothing shows another spelling, so each column is named as its member (chosen);
    /// ToDescription gives a member's [Description] where one is set, else its name.
    /// </summary>
    public enum FieldView
    {
        BRADAVAN_QTY_MAT,
        C_CHEMIN_ASS,
        C_CHEMIN_PAL,
        C_LEVEL,
        C_NUM_BAR_LIST,
        C_NUM_ORDRE_DEBIT,
        C_PDS_TOTAL,
        HP_MACP_PCE_CALC,
        HP_USPPLI_MOULE,
        SHS_AVANCEMENT,
        SHS_EMPLACEMENT,
        SHS_EMPLACEMENT_VAR,
        SHS_ETIQUETTE,
        archive_foncmod
    }

    internal static class FieldViewExtensions
    {
        public static string ToDescription(this FieldView field)
        {
            var member = typeof(FieldView).GetField(field.ToString());
            var description = member == null ? null : (DescriptionAttribute)System.Attribute.GetCustomAttribute(member, typeof(DescriptionAttribute));
            return description?.Description ?? field.ToString();
        }
    }
}
