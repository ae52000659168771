/*
 * Bill-of-materials fields grouped into a hierarchy of contract, project, drawing, assembly, part
 * and product. A member with no BomFieldParent is a group head, and every other member names its
 * head through that attribute. The TradKeyWord strings repeat across groups, so the string alone
 * cannot tell fields apart, and the parent tag is needed for that. All values are implicit,
 * running 0 to 51 in declared order.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Import.Nomenclature.Excel
{
    /// <summary>
    /// The attributes refer back to members of this same enum, which C# allows because enum members
    /// are constants. The referenced members need no particular position. Inserting a member
    /// anywhere shifts every later integer, which breaks any value stored as a number.
    /// </summary>
    public enum BomField
    {
        /// <summary>
        /// This field has no parent, and no other member names it as parent, so it forms a group by
        /// itself.
        /// </summary>
        [TradKeyWord("Contrat")]
        ContractName,
        /// <summary>
        /// Head of the project group. Values 2 to 6 name it as parent.
        /// </summary>
        [TradKeyWord("Affaire")]
        ProjectName,
        /// <summary>
        /// The same string appears under four heads here (ProjectDes, DrawingDes, AssemblyDes,
        /// PartDes). For example, a column labelled with it matches four fields until the parent
        /// decides which one is meant.
        /// </summary>
        [TradKeyWord("Description")]
        [BomFieldParent(BomField.ProjectName)]
        ProjectDes,
        [TradKeyWord("Commentaire 1")]
        [BomFieldParent(BomField.ProjectName)]
        ProjectComent1,
        [TradKeyWord("Commentaire 2")]
        [BomFieldParent(BomField.ProjectName)]
        ProjectComent2,
        [TradKeyWord("Commentaire 3")]
        [BomFieldParent(BomField.ProjectName)]
        ProjectComent3,
        [TradKeyWord("Client")]
        [BomFieldParent(BomField.ProjectName)]
        Customer,
        /// <summary>
        /// Head of the drawing group, value 7. Its children are values 8 to 12.
        /// </summary>
        [TradKeyWord("Plan")]
        DrawingName,
        [TradKeyWord("Quantite")]
        [BomFieldParent(BomField.DrawingName)]
        DrawingQty,
        [TradKeyWord("Description")]
        [BomFieldParent(BomField.DrawingName)]
        DrawingDes,
        [TradKeyWord("Commentaire 1")]
        [BomFieldParent(BomField.DrawingName)]
        DrawingComent1,
        [TradKeyWord("Commentaire 2")]
        [BomFieldParent(BomField.DrawingName)]
        DrawingComent2,
        [TradKeyWord("Commentaire 3")]
        [BomFieldParent(BomField.DrawingName)]
        DrawingComent3,
        /// <summary>
        /// Head of the assembly group, value 13. Its children, values 14 to 26, add sizes, finish,
        /// weight and class fields.
        /// </summary>
        [TradKeyWord("Assemblage")]
        AssemblyName,
        [TradKeyWord("Quantite")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyQty,
        [TradKeyWord("Description")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyDes,
        [TradKeyWord("Commentaire 1")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyComent1,
        [TradKeyWord("Commentaire 2")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyComent2,
        [TradKeyWord("Commentaire 3")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyComent3,
        [TradKeyWord("Longueur")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyLength,
        [TradKeyWord("Largeur")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyWidth,
        [TradKeyWord("Hauteur")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyHeight,
        [TradKeyWord("Traitement")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyTreatment,
        [TradKeyWord("Finition")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyPaint,
        [TradKeyWord("Poids")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyWeight,
        [TradKeyWord("Classe execution")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyExecClass,
        [TradKeyWord("Degre de preparation")]
        [BomFieldParent(BomField.AssemblyName)]
        AssemblyPrepGrade,
        /// <summary>
        /// Head of the part group, value 27, with children from 28 to 42. It is the only group that
        /// has a fourth comment field.
        /// </summary>
        [TradKeyWord("Repere")]
        PartName,
        /// <summary>
        /// The keyword reads as a secondary quantity, distinct from the plain Quantite string that
        /// other groups use.
        /// </summary>
        [TradKeyWord("Quantite secondaire")]
        [BomFieldParent(BomField.PartName)]
        PartQty,
        /// <summary>
        /// It has its own keyword, so a lookup by string cannot confuse it with PartQty.
        /// </summary>
        [TradKeyWord("Quantite max")]
        [BomFieldParent(BomField.PartName)]
        TotalPartQty,
        [TradKeyWord("Description")]
        [BomFieldParent(BomField.PartName)]
        PartDes,
        [TradKeyWord("Commentaire 1")]
        [BomFieldParent(BomField.PartName)]
        PartComent1,
        [TradKeyWord("Commentaire 2")]
        [BomFieldParent(BomField.PartName)]
        PartComent2,
        [TradKeyWord("Commentaire 3")]
        [BomFieldParent(BomField.PartName)]
        PartComent3,
        [TradKeyWord("Commentaire 4")]
        [BomFieldParent(BomField.PartName)]
        PartComent4,
        [TradKeyWord("Longueur")]
        [BomFieldParent(BomField.PartName)]
        PartLength,
        [TradKeyWord("Largeur")]
        [BomFieldParent(BomField.PartName)]
        PartWidth,
        [TradKeyWord("Profil")]
        [BomFieldParent(BomField.PartName)]
        ProfileName,
        [TradKeyWord("Nuance")]
        [BomFieldParent(BomField.PartName)]
        MatererialName,
        [TradKeyWord("Traitement")]
        [BomFieldParent(BomField.PartName)]
        TreatmentName,
        [TradKeyWord("Finition")]
        [BomFieldParent(BomField.PartName)]
        PaintName,
        [TradKeyWord("Poids")]
        [BomFieldParent(BomField.PartName)]
        PartWeight,
        [TradKeyWord("Surface")]
        [BomFieldParent(BomField.PartName)]
        PartSurface,
        /// <summary>
        /// Head of the product group, value 43, with children from 44 to 51.
        /// </summary>
        [TradKeyWord("Produit")]
        ProductName,
        [TradKeyWord("Quantite")]
        [BomFieldParent(BomField.ProductName)]
        ProductQty,
        [TradKeyWord("Famille fonctionnelle")]
        [BomFieldParent(BomField.ProductName)]
        ProductFamily,
        [TradKeyWord("Classe")]
        [BomFieldParent(BomField.ProductName)]
        ProductClass,
        [TradKeyWord("Traitement")]
        [BomFieldParent(BomField.ProductName)]
        ProductTreatment,
        [TradKeyWord("Code")]
        [BomFieldParent(BomField.ProductName)]
        ProductCode,
        [TradKeyWord("Norme")]
        [BomFieldParent(BomField.ProductName)]
        ProductNorm,
        [TradKeyWord("Poids")]
        [BomFieldParent(BomField.ProductName)]
        ProductWeight,
        /// <summary>
        /// Despite the Part prefix, the attribute places this field under ProductName, not
        /// PartName.
        /// </summary>
        [TradKeyWord("Majoration")]
        [BomFieldParent(BomField.ProductName)]
        PartProductSurcharge

    }
}
