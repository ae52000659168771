/*
 * Adds no members; Head writes instances of this subclass as INT elements.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class KeyIntValue : KeyValuePair
    {

    }

}
