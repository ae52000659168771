/*
 * Gives a list of text styles its own serializable type, adding no members to List.
 */
namespace Jalvavel.Solrozo.Base.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class TechnoStyleList : List<TechnoStyle>
    {
        public TechnoStyleList()
        {
        }
    }
}
