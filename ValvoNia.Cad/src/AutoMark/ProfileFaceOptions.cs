/*
 * Holds a profile type, the face chosen on it, and an integer view of that face for binding.
 * Changing ProfileType leaves Face as it is. Validate then resets a face that the type does not
 * list to the type's default.
 */
using ValvoNia.Cad.AutoMark.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.AutoMark
{
    [Serializable]
    public class ProfileFaceOptions : OptionsBase
    {
        public const ProfileType DefaultProfileType = ProfileType.I;

        private ProfileType profileType = DefaultProfileType;
        public ProfileType ProfileType
        {
            get => profileType;
            set
            {
                if (profileType != value)
                {
                    profileType = value;
                    OnPropertyChanged(nameof(ProfileType)); 
                }
            }
        }

        /// <summary>
        /// XmlIgnore keeps only Face in serialized output. Any integer is cast to Face without a
        /// range check, and only Validate brings an unlisted value back.
        /// </summary>
        [XmlIgnore]
        public int FaceBinding
        {
            get => (int)Face;
            set => Face = (Face)value;
        }

        /// <summary>
        /// Reading the default face here runs the extension class's static constructor when the
        /// first instance is created.
        /// </summary>
        private Face face = DefaultProfileType.GetDefaultFace();
        [Bindable(false)]
        public Face Face
        {
            get => face;
            set
            {
                if (face != value)
                {
                    face = value;
                    OnPropertyChanged(nameof(Face));
                    // Both names are raised so that bindings to either view refresh.
                    OnPropertyChanged(nameof(FaceBinding));
                }
            }
        }

        public ProfileFaceOptions()
        {
        }

        public ProfileFaceOptions(ProfileFaceOptions item)
        {
            if(item is null)
                throw new ArgumentNullException(nameof(item));

            ProfileType = item.ProfileType;
            Face = item.Face;
        }

        public void Validate()
        {
            // Example: if ProfileType lists two faces and Face holds a third, Face becomes the
            // type's default face.
            if (ProfileType.GetFaces().ToHashSet().Contains(Face) is false)
                Face = ProfileType.GetDefaultFace();
        }

        public ProfileFaceOptions Copy()
        {
            return new ProfileFaceOptions(this);
        }
    }
}
