using Newtonsoft.Json;
using System.IO;

namespace Jalvavel.Hmi.Models.Preview
{
    public class PlateProgram
    {
        public ContourSection[] plateContourSections
        {  // Returns the contours of the surrounding plate
            get
            {
                return _plateContourSections;
            }
            set
            {
                _plateContourSections = value;
            }
        }

        /// <summary>
        /// Starts as an empty array rather than null, so a new program has no plate contours to
        /// read.
        /// </summary>
        private ContourSection[] _plateContourSections = new ContourSection[0];

        /// <summary>
        /// These parts are supposed to be nested in the plate. Each part is e.g. several contours like outer line and a hole
        /// </summary>
        public NestedPart[] nestedParts
        {
            get
            {
                return _nestedParts;
            }
            set
            {
                _nestedParts = value;
            }

        }

        /// <summary>
        /// Starts empty rather than null, so a program with no parts still yields an array.
        /// </summary>
        private NestedPart[] _nestedParts = new NestedPart[0];

        public string Serialize()
        {
            JsonSerializer serializer = new JsonSerializer();
            serializer.NullValueHandling = NullValueHandling.Ignore;
            // Nulls and default values such as 0 or false are left out, so a reader must treat an
            // absent field as its default.
            serializer.DefaultValueHandling = DefaultValueHandling.Ignore;

            using (StringWriter sw = new StringWriter())

            using (JsonWriter writer = new JsonTextWriter(sw))

            {
                // The writer is still open here, so the text is read from sw inside the using
                // block.
                serializer.Serialize(writer, this);

                return sw.ToString();
            }
        }
    }
}
