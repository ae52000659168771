/*
 * Carries the data of a category selection event: a Profile_Category value and an accompanying
 * character, both fixed by the constructor and exposed only through read-only properties, so
 * handlers receiving the argument cannot alter them.
 */
using ValvoNia.Base.Enums;
using System;

namespace ElnoRa
{
    public class CategorySelectedEventArg : EventArgs
    {
        private Profile_Category category;
        private char categoryChar;

        public Profile_Category Category
        {
            get
            {
                return this.category;
            }
        }

        public char CategoryChar
        {
            get
            {
                return this.categoryChar;
            }
        }

        public CategorySelectedEventArg(Profile_Category category, char categoryChar)
        {
            this.category = category;
            this.categoryChar = categoryChar;
        }
    }
}
