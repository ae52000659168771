/*
 * Turns a mixed list of object lists into one JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class ObjectsListCollection : List<BaseObjectsList> {

        /// <summary>
        /// Json.NET picks each element's contract from its runtime type, so a PieceObjectsList item
        /// is written with units and parts even though the list's declared element type has no
        /// members.
        /// </summary>
        public string Serialize() {
            var oSerializerSettings = new JsonSerializer();
            oSerializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            oSerializerSettings.NullValueHandling = NullValueHandling.Ignore;

            using (var stringwriter = new StringWriter()) {
                using (var writer = new JsonTextWriter(stringwriter)) {
                    oSerializerSettings.Serialize(writer, this);
                    return stringwriter.ToString();
                }
            }
        }
    }
}
