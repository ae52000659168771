using System.ComponentModel;

namespace ElnoRa.Design
{
    /// <summary>
    /// The property-grid category of the product's own control members (ElnoRa.Data's MatCodInput groups its events
    /// and settings under CategoriesAttribute.SelbeRel.Name). No part held it; written from that caller.
    /// </summary>
    public class CategoriesAttribute : CategoryAttribute
    {
        public CategoriesAttribute(string category) : base(category)
        {
        }

        /// <summary>The product's category.</summary>
        public static class SelbeRel
        {
            public const string Name = "SelbeRel";
        }
    }
}
