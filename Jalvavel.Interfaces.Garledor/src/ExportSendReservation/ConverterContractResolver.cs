/*
 * Holds two Newtonsoft.Json customizations for the reservation export. The contract resolver drops
 * properties named MarkC or MarkS from every serialized type. The converter writes four enum types
 * as their name strings.
 */
using Newtonsoft.Json.Serialization;
using ValvoNia.Base.Enums;
using Jalvavel.Pni;
using StockType = Jalvavel.Pni.StockType;
using System;
using System.Reflection;

namespace Jalvavel.Interfaces.Garledor.ExportSendReservation {

	public class ConverterContractResolver : DefaultContractResolver {

		public static readonly ConverterContractResolver Instance = new ConverterContractResolver();

		protected override JsonProperty CreateProperty( MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization ) {
			JsonProperty property = base.CreateProperty( member, memberSerialization );
			 
			// Compares the final JSON name, after any renaming attribute, and case matters. A
			// property renamed to MarkC would also be dropped.
			if ( property.PropertyName == "MarkC" || property.PropertyName == "MarkS" ) {
							// Returning false leaves the property out of the output entirely; no
							// null is written for it.
							property.ShouldSerialize = instance => {
								return false;
							};
						}
			return property;
		}
	}

	public class EnumTypeConverter : Newtonsoft.Json.JsonConverter {

		public override bool CanConvert( Type objectType ) {
			// An exact type comparison, so only these four types are claimed.
			return objectType == typeof( DstvProgarlaVel ) || objectType == typeof( UOM ) || objectType == typeof( UOW ) || objectType == typeof( StockType );
		}

		public override object ReadJson( Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer ) {
			return null;
		}

		public override void WriteJson( Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer ) {
			// A value that matches none of the four branches writes an empty string instead of
			// throwing.
			string _toWrite = string.Empty;
			if ( value is DstvProgarlaVel ) {
				_toWrite = ( (DstvProgarlaVel)value ).ToString();
			}
			if ( value is UOM ) {
				_toWrite = ( (UOM)value ).ToString();
			}
			if ( value is UOW ) {
				_toWrite = ( (UOW)value ).ToString();
			}
			if ( value is StockType ) {
				_toWrite = ( (StockType)value ).ToString();
			}
			// Always written as a JSON string, so a StockType value comes out as its name in
			// quotes rather than a number.
			writer.WriteValue( _toWrite );
		}
	}
}
