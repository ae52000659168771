namespace QuavoRio.Api.Model
{
    /// <summary>
    /// BaseComponent class contains attributes that are common for certain classes. These classes are: Component, Connection and Detail. 
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IBaseComponent : IModelObject, ITekla
    {
        /// <summary>
        /// Base interface of components, connections and details.
        /// </summary>
        string Name { get; set; }
        int Number { get; set; }
        /// <summary>
        /// GetAttribute returns the value through ref; the bool result tells whether the attribute
        /// was found.
        /// </summary>
        bool GetAttribute(string AttrName, ref double DValue);
        bool GetAttribute(string AttrName, ref int Value);
        bool GetAttribute(string AttrName, ref string StrValue);
        /// <summary>
        /// LoadAttributesFromFile loads attribute values from a file by name.
        /// </summary>
        bool LoadAttributesFromFile(string Filename);
        /// <summary>
        /// SetAttribute returns nothing, so the call gives no result to check.
        /// </summary>
        void SetAttribute(string AttrName, double DValue);
        void SetAttribute(string AttrName, int Value);
        void SetAttribute(string AttrName, string StrValue);
    }
}
