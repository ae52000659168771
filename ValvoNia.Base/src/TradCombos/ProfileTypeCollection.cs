using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Liste des catégories de profil (un chiffre ou une lettre), chacune avec son icône et ses images
    /// tirées de ProfileTypeResource.
    /// </summary>
    public class ProfileTypeCollection : List<ProfileType>
    {
        /// <summary>
        /// The entry of a category, or null when the list does not hold it.
        /// </summary>
        public ProfileType this[Profile_Category category]
        {
            get { return this.Find(p => p.ProfileCategory == category); }
        }

        /// <summary>
        /// The entry whose text (the category letter) is the given one, or null.
        /// </summary>
        public ProfileType this[string text]
        {
            get { return this.Find(p => p.Text == text); }
        }

        public ProfileType GetByCategory(Profile_Category category)
        {
            return this[category];
        }

        /// <summary>
        /// Every one-character category: the digits 0 to 9, then the letters A to Z.
        /// </summary>
        public static ProfileTypeCollection GetAll()
        {
            ProfileTypeCollection collection = new ProfileTypeCollection();
            for (char c = '0'; c <= '9'; c++)
                collection.AddCategory((Profile_Category)c, c.ToString());
            for (char c = 'A'; c <= 'Z'; c++)
                collection.AddCategory((Profile_Category)c, c.ToString());
            return collection;
        }

        /// <summary>
        /// The empty category (no text) first, then every category of GetAll.
        /// </summary>
        public static ProfileTypeCollection GetAllWithNullValue()
        {
            ProfileTypeCollection collection = new ProfileTypeCollection();
            collection.AddCategory(Profile_Category.Null, "NULL");
            collection.AddRange(GetAll());
            return collection;
        }

        /// <summary>
        /// The categories of GetAll that are profiles (beams), not plates.
        /// </summary>
        public static ProfileTypeCollection GetBeams()
        {
            ProfileTypeCollection collection = new ProfileTypeCollection();
            collection.AddRange(GetAll().FindAll(p => p.ProfileCategory.IsProfile()));
            return collection;
        }

        private void AddCategory(Profile_Category category, string key)
        {
            string text = category == Profile_Category.Null ? "" : key;
            this.Add(new ProfileType(category, text, text,
                (Icon)GetResource("ProfileType_" + key + "_Icone_24x20"),
                (Image)GetResource("ProfileType_" + key + "_Image_24x20"),
                (Image)GetResource("ProfileType_" + key + "_Image_235x280")));
        }

        /// <summary>
        /// Reads one picture of ProfileTypeResource; a picture that cannot be read (its resource names are
        /// hidden strings and the resources did not come with the commit) gives null, so the list keeps its
        /// categories without pictures.
        /// </summary>
        private static object GetResource(string name)
        {
            PropertyInfo property = typeof(ProfileTypeResource).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                return property?.GetValue(null, null);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }
    }
}
