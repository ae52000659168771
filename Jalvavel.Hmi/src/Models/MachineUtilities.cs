/*
 * Data holders for JSON output: material records with a code and attributes, and typed lists that
 * report their element type by name. ObjectsListCollection groups lists with different element
 * types under their common base and serializes them in one call. Each ObjectsList can also
 * serialize itself on its own. Both serializers drop nulls and default values, so zero numbers,
 * zero enum values and unset references do not appear in the text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;
using ValvoNia;
using ValvoNia.Cad;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Gateway;
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Models;
using Jalvavel.Hmi.Runner;

namespace Jalvavel.Hmi.Models
{
    public class MaterialObject
    {
        private string _code;
        private MaterialObjectAttributes _attributes;

        /// <summary>
        /// A null code is left out of the JSON entirely instead of being written as null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public MaterialObjectAttributes Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }

    public class MaterialObjectAttributes
    {
        private double _specificWeight;
        private MaterialType _materialType;
        /// <summary>
        /// A specific weight of exactly 0 equals the default and is omitted, so a reader must treat
        /// a missing field as 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double SpecificWeight
        {
            get { return _specificWeight; }
            set { _specificWeight = value; }
        }
        /// <summary>
        /// The enum's zero value is the default and is dropped from the output in the same way.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public MaterialType MaterialTypeAttribute
        {
            get { return _materialType; }
            set { _materialType = value; }
        }
    }


    /// <summary>
    /// Serializes to a JSON array with one entry per list, each written with its own Type and
    /// Objects members.
    /// </summary>
    public class ObjectsListCollection: List<BaseObjectsList>
    {
        public string Serialize()
        {
            var serializer = new JsonSerializer();
            // These settings make the output match the per-property attributes, so defaults and
            // nulls are omitted even where no attribute is present.
            serializer.DefaultValueHandling = DefaultValueHandling.Ignore;
            serializer.NullValueHandling = NullValueHandling.Ignore;

            using (StringWriter sw = new StringWriter())
            using (JsonWriter writer = new JsonTextWriter(sw))
            {
                serializer.Serialize(writer, this);

                return sw.ToString();
            }
        }
    }
    public abstract class BaseObjectsList : ITypedObjectsList
    {
        /// <summary>
        /// The value is serialized next to the objects, which lets a reader tell lists with
        /// different element types apart.
        /// </summary>
        public abstract string Type { get;}
    }

    public abstract class ObjectsList<T> : BaseObjectsList
    {
        private List<T> _objects;

        /// <summary>
        /// The element class's simple name becomes the value, e.g. PieceObjectsList reports
        /// "PieceObject", so renaming that class changes the serialized text.
        /// </summary>
        public override string Type => typeof(T).Name;

        /// <summary>
        /// An unset list is null and is therefore omitted from the JSON rather than written as an
        /// empty array.
        /// </summary>
        public List<T> Objects
        {
            get { return _objects; }
            set { _objects = value; }
        }

        /// <summary>
        /// Writes only this list as one JSON object holding Type and Objects, with the same
        /// omission rules as the collection serializer.
        /// </summary>
        public string Serialize()
        {
            var serializer = new JsonSerializer();
            serializer.DefaultValueHandling = DefaultValueHandling.Ignore;
            serializer.NullValueHandling = NullValueHandling.Ignore;

            using (StringWriter sw = new StringWriter())
            using (JsonWriter writer = new JsonTextWriter(sw))
            {
                serializer.Serialize(writer, this);

                return sw.ToString();
            }
        }
    }

    /// <summary>
    /// Each of these subclasses only fixes the element type and adds no members.
    /// </summary>
    public class PieceObjectsList : ObjectsList<PieceObject>
    {

    }

	public class MaterialObjectsList: ObjectsList<MaterialObject>
    {

	}

	public class ProgramObjectList: ObjectsList<ProgramObject>
    {

	}

	public class StockObjectList: ObjectsList<StockObject>
    {

	}
    public class ProfileObjectList : ObjectsList<ProfileObject>
    {

    }

	public class ProductionRowObjectList: ObjectsList<ProductionRowObject>
    {
    }
}
