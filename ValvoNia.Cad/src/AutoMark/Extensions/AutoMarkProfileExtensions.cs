/*
 * Builds lookup tables once per process from the ProfileDescription attributes on ProfileType
 * fields, and answers extension-method queries from them. The static constructor walks every
 * ProfileType value. It collects that value's Face attributes into a set and maps each of its
 * Category attributes back to the value. GetFaces, GetDefaultFace and GetAutoMarkType read these
 * tables, while GetExcludedFaces works out the faces a type does not list the first time it is
 * asked, then caches them. A failure in the static constructor shows up as a
 * TypeInitializationException on first use of any method here.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ValvoNia.Cad.AutoMark.Extensions
{
    public static class AutoMarkProfileExtensions
    {
        static Dictionary<ProfileType, Face> defaultFaceDictionary = new();
        static Dictionary<ProfileType, HashSet<Face>> facesDictionary = new();
        static Dictionary<ProfileType, Face[]> excludedFacesDictionary = new();

        static Dictionary<Profile_Category, ProfileType> categoryToDrawTypeDictionary = new();

        static AutoMarkProfileExtensions()
        {
            foreach (var value in Enum.GetValues(typeof(ProfileType)).OfType<ProfileType>())
            {
                var member = value.GetType().GetField(value.ToString());

                // A value with no matching named field gets no entries, so later lookups for it
                // throw KeyNotFoundException.
                if (member is null) 
                    continue;

                facesDictionary.Add(value, new HashSet<Face>());
                defaultFaceDictionary.Add(value, Face.Null);

                var attributes = member.GetCustomAttributes(typeof(ProfileDescriptionAttribute), false);

                if (attributes.Length == 0)
                    continue;

                foreach (ProfileDescriptionAttribute attribute in attributes)
                {
                    if (attribute.Face != null)
                    {
                        // A type's faces come from every attribute that carries a Face, and the
                        // HashSet drops repeated faces.
                        facesDictionary[value].Add((Face)attribute.Face);

                        if (defaultFaceDictionary[value] == Face.Null)
                            defaultFaceDictionary[value] = (Face)attribute.Face;
                    }

                    if(attribute.Category != null)
                    {
                        // Each category may map to only one ProfileType. A second claim throws
                        // here, which aborts type initialization.
                        if (categoryToDrawTypeDictionary.ContainsKey((Profile_Category)attribute.Category) is false)
                            categoryToDrawTypeDictionary.Add((Profile_Category)attribute.Category, value);
                        else
                            throw new InvalidOperationException();
                    }
                }
            }

            typeof(ProfileType).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        public static Face GetDefaultFace(this ProfileType type)
        {
            // First throws InvalidOperationException for a type with no Face attributes.
            return facesDictionary[type].First();
        }

        public static Face[] GetFaces(this ProfileType type)
        {
            return facesDictionary[type].ToArray();
        }

        public static Face[] GetExcludedFaces(this ProfileType type)
        {
            if (excludedFacesDictionary.ContainsKey(type))
                return excludedFacesDictionary[type];

            // Example: if Face had six members and the type listed two, the other four are
            // returned, Face.Null among them unless an attribute names it.
            var faces = Enum.GetValues(typeof(Face)).OfType<Face>();

            var hashset = facesDictionary[type];

            HashSet<Face> excludedFaces = new();

            foreach (var face in faces)
                if (hashset.Contains(face) is false)
                    excludedFaces.Add(face);

            var excludedFacesArray = excludedFaces.ToArray();

            // Later calls return this same array instance, so any change a caller makes to it is
            // seen by every later caller.
            excludedFacesDictionary.Add(type, excludedFacesArray);

            return excludedFacesArray;
        }

        public static ProfileType GetAutoMarkType(this Profile_Category profileCategory)
        {
            if (categoryToDrawTypeDictionary.ContainsKey(profileCategory))
                return categoryToDrawTypeDictionary[profileCategory];

            // A category that no attribute claims falls back to ProfileType.Null.
            return ProfileType.Null;
        }
    }
}
