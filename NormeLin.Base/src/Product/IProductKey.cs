using System;
namespace NormeLin.Base.Product
{
    /// <summary>
    /// Represente les attributs permettant d'identifier le produit.
    /// </summary>
    public interface IProductKey
    {
       /// <summary>
       /// Identity of a product is these fields taken together.
       /// </summary>
       Int32 FuncFamId { get; }
       System.String Class { get; }
       System.String Code { get; }
       System.String Name { get; }
       System.String Norm { get; }
       Int32 TreatmentId { get; }
    }
}
