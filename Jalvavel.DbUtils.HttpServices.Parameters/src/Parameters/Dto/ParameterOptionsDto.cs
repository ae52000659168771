namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto;

using System.Text.Json.Serialization;

using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;

[JsonPolymorphic(TypeDiscriminatorPropertyName = "type")]
[JsonDerivedType(typeof(IntParameterOptionsDto), "Int")]
[JsonDerivedType(typeof(DoubleParameterOptionsDto), "Double")]
[JsonDerivedType(typeof(TextParameterOptionsDto), "Text")]
[JsonDerivedType(typeof(PasswordParameterOptionsDto), "Password")]
[JsonDerivedType(typeof(FileParameterOptionsDto), "File")]
[JsonDerivedType(typeof(FolderParameterOptionsDto), "Folder")]
[JsonDerivedType(typeof(ChoiceListParameterOptionsDto), "ChoiceList")]
/*
 * Record to represent parameter options types
 */
public abstract record class ParameterOptionsDto
{
}
