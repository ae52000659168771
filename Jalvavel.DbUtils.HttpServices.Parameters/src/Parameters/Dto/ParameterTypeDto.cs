/*
 * Enumerates the kinds of value a parameter can hold, each labelled by a Description attribute.
 */
using System;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;
using GarteVia.Core;
namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto
{
	/// <summary>
	/// Bool is declared first, so it is the default value, zero.
	/// </summary>
	public enum ParameterTypeDto
	{
		[Description("Boolean parameter. The value is of type bool")] Bool,

		[Description("Integer parameter (positive and negative whole numbers)")] Int,

		[Description(
			"Double parameter (positive and negative numbers with decimals)")]
		Double,

		[Description(
			"Choice list parameter. Represents a collection of selectable choices")]
		ChoiceList,

		[Description("Text parameter (string). The value is of type string")]
		Text,

		[Description("Xml parameter. The value is of type string")] Xml,

		[Description("Date and time parameter. The value is of type DateTime")]
		DateTime,

		/// <summary>
		/// Password, File and Folder reuse the Text description, so a lookup by description alone
		/// cannot tell these three apart from Text.
		/// </summary>
		[Description("Text parameter (string). The value is of type string")]
		Password,

		[Description("Text parameter (string). The value is of type string")]
		File,

		[Description("Text parameter (string). The value is of type string")]
		Folder,
	}
}
