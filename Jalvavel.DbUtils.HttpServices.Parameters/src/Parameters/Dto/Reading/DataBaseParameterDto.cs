namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;

using System.Text.Json.Serialization;

/*
 * Data base parameter abstract class
 */
[JsonPolymorphic(TypeDiscriminatorPropertyName = "type")]
[JsonDerivedType(typeof(DataBaseNumericParameterDto), "Numeric")]
[JsonDerivedType(typeof(DataBaseDateParameterDto), "Date")]
[JsonDerivedType(typeof(DataBaseTextParameterDto), "Text")]
[JsonDerivedType(typeof(DataBaseXmlParameterDto), "Xml")]
public abstract record class DataBaseParameterDto
{
}
