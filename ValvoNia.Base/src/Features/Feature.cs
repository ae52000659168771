// ValvoNia.Base.Feature is named by many parts (ValvoNia.Base's own Module.cs among them) and held by none;
// written here with the members that its callers (VelviLor, its assistant, Module.cs) use.
namespace ValvoNia.Base
{
    /// <summary>
    /// A licensed feature: ID is the feature name the licence server knows it by.
    /// Two features are the same feature when their IDs are equal.
    /// </summary>
    [System.Serializable]
    public class Feature
    {
        public Feature(string id, string name, string category, bool unlimited = false, bool active = true)
        {
            ID = id;
            Name = name;
            Category = category;
            Unlimited = unlimited;
            Active = active;
        }

        public string ID { get; }
        public string Name { get; }
        public string Category { get; }
        public bool Unlimited { get; }
        public bool Active { get; }
        /// <summary>The number the feature had in the older licensing; 0 when it had none.</summary>
        public int OldID { get; set; }
        /// <summary>The feature's name as its product is called (Jalvavel.Logic, the feedback mobile licences and SpAzClientHelper read it so); same as Name.</summary>
        public string ProductName => Name;
        /// <summary>The import/export interface dlls the feature licenses (NormeLin.Base Link counts their seats); null when it has none.</summary>
        public System.Collections.Generic.List<FeatureDll> Dll { get; set; }

        /// <summary>Direction of a feature dll (FeatureDll.ImpExpType), as LinkTypeKind numbers them.</summary>
        public static class ImpExpType
        {
            public const int Import = (int)ValvoNia.Base.Enums.LinkTypeKind.Import;
            public const int Export = (int)ValvoNia.Base.Enums.LinkTypeKind.Export;
        }

        public override bool Equals(object obj)
        {
            return obj is Feature other && string.Equals(ID, other.ID, System.StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }

        public static bool operator ==(Feature a, Feature b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Feature a, Feature b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return ID;
        }
    }
}
