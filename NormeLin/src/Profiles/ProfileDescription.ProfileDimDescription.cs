using NormeLin.Lib.Enums;

namespace NormeLin.Profiles
{
    public partial class ProfileDimDescription<T>
    {
        /// <summary>
        /// The description of one dimension: which it is, its value type, the value it starts at
        /// and whether the user may change it.
        /// </summary>
        public ProfileDimDescription(ProfileDim dim, ProfileDimType type, T defaultValue, bool editable)
        {
            this.dim = dim;
            this.type = type;
            this.defaultValue = defaultValue;
            this.editable = editable;
        }
    }
}
