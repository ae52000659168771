/*
 * Builds the single title row of the bar export sheet. The fixed field labels come first, followed
 * by the five part labels repeated once per part. The export passes the largest child-row count of
 * any bar, so the row is as wide as the widest bar.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel;

/// <summary>
/// Lignes de titre
/// </summary>
internal class Exp1Header : Header
{
    /// <summary>
    /// Libellés des champs
    /// </summary>
    private readonly List<String> FIELDS_NAMES = new()
    {
        "MP",
        "Id projet",
        "Désignation projet",
        "Réf. chantier",
        "Lib. chantier",
        "Bâtiment",
        "Ligne/Desserte",
        "Désignation profil",
        "Longueur pièce",
        "Longueur Barre",
        "Lib long. standard",
        "Id long. standard",
        "Longueur utile",
        "Machine",
        "Page",
        "N de barre sur profil",
        "Qte en lot (profil)",
        "Id barre",
        "Temps barre",
        "Temps piquetage" 
    };

    /// <summary>
    /// Libellés des champs de pièces
    /// </summary>
    private readonly List<String> PART_FIELDS_NAMES = new()
    {
        "Id Item",
        "Désignation item",
        "Desserte",
        "Page",
        "Temps barre"
    };

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="partCount">
    /// Nombre de poutrelles maximum
    /// </param>
    public Exp1Header(Int32 partCount)
        :
        base()
    {
        Int32 i;
        headerLines.Add(new HeaderLine());

        for (i = 0; i < this.FIELDS_NAMES.Count; i++)
            this.headerLines[0].Items.Add(this.FIELDS_NAMES[i]);

        // With partCount 0 or below, the row holds only the 20 fixed labels. With 3, it holds 20 +
        // 3 × 5 = 35.
        for (i = 0; i < partCount; i++)
            foreach (String FieldName in this.PART_FIELDS_NAMES)
                this.headerLines[0].Items.Add(FieldName);
    }
}
