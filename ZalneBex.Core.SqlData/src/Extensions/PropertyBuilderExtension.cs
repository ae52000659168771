/*
 * Extension methods that attach value converters to EF Core property builders. A bool becomes 1/0
 * in an int or byte column, a bool? becomes an int? that keeps null, and enums (nullable or not)
 * become byte, int or char through the Converter factories. Each public method throws
 * ArgumentNullException for a null builder. It then calls HasConversion and returns the builder,
 * so calls can be chained. The two private generic methods repeat the bool logic for
 * PropertyBuilder<Model> without the null check.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using System.Linq.Expressions;

namespace ZalneBex.Core.SqlData.Extensions
{
	/// <summary>
	/// EF core/模型属性构建器扩展实现
	/// </summary>
	public static class PropertyBuilderExtension
	{
		/// <summary>
		/// 设置 bool 类型与 int 类型进行转换
		/// </summary>
		/// <typeparam name="Model">模型类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		private static PropertyBuilder<Model> SetGenericBoolAsIntConverter<Model>(this PropertyBuilder<Model> builder)
		{
			// The write lambda is a conditional, so true becomes 1 and false becomes 0. The read
			// lambda compares against 1, so only 1 reads as true; 0, 2 and -1 all read as false.
			var convertToInt = Expression.Parameter(typeof(bool));
			var convertToBool = Expression.Parameter(typeof(int));

			var converter = new ValueConverter<bool, int>(
				Expression.Lambda<Func<bool, int>>(
					Expression.Condition(convertToInt, Expression.Constant(1, typeof(int)), Expression.Constant(0, typeof(int))),
					convertToInt),
				Expression.Lambda<Func<int, bool>>(
					Expression.Equal(convertToBool, Expression.Constant(1, typeof(int))),
					convertToBool));

			// HasConversion on the typed builder returns that same typed builder, so callers keep
			// PropertyBuilder<Model>.
			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置 bool 类型与 tinyint 类型进行转换
		/// </summary>
		/// <typeparam name="Model">模型类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		private static PropertyBuilder<Model> SetGenericBoolAsTinyIntConverter<Model>(this PropertyBuilder<Model> builder)
		{
			// The conditional yields int constants, which are then converted to byte. On read, the
			// byte is widened to int first, because Expression.Equal requires both operands to
			// have the same type.
			var convertToTinyint = Expression.Parameter(typeof(bool));
			var convertToBool = Expression.Parameter(typeof(byte));

			var converter = new ValueConverter<bool, byte>(
				Expression.Lambda<Func<bool, byte>>(
					Expression.Convert(Expression.Condition(convertToTinyint, Expression.Constant(1, typeof(int)), Expression.Constant(0, typeof(int))), typeof(byte)),
					convertToTinyint),
				Expression.Lambda<Func<byte, bool>>(
					Expression.Equal(Expression.Convert(convertToBool, typeof(int)), Expression.Constant(1, typeof(int))),
					convertToBool));

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置 bool 类型与 int 类型进行转换
		/// </summary>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder SetBoolAsIntConverter(this PropertyBuilder builder)
		{
			// The public overloads validate the builder before building any expression, so a null
			// builder fails early with a named argument.
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			var convertToInt = Expression.Parameter(typeof(bool));
			var convertToBool = Expression.Parameter(typeof(int));

			// This uses the same mapping as the private int variant. For example, true→1 and
			// false→0, while a stored 1 gives true and a stored 7 gives false.
			var converter = new ValueConverter<bool, int>(
				Expression.Lambda<Func<bool, int>>(
					Expression.Condition(convertToInt, Expression.Constant(1, typeof(int)), Expression.Constant(0, typeof(int))),
					convertToInt),
				Expression.Lambda<Func<int, bool>>(
					Expression.Equal(convertToBool, Expression.Constant(1, typeof(int))),
					convertToBool));

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置可为空的 bool 类型与 int 类型进行转换
		/// </summary>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder SetNullableBoolAsIntConverter(this PropertyBuilder builder)
		{
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			// Both lambdas first test HasValue (through its get_HasValue accessor), so null passes
			// through as null in both directions. Only a present value is mapped to 1 or 0.
			var convertToInt = Expression.Parameter(typeof(bool?));
			var convertToBool = Expression.Parameter(typeof(int?));

			var converter = new ValueConverter<bool?, int?>(
				Expression.Lambda<Func<bool?, int?>>(
					Expression.Condition(Expression.Property(convertToInt, typeof(bool?).GetMethod("get_HasValue", new Type[] { })!),
						Expression.Convert(Expression.Condition(Expression.Property(convertToInt, typeof(bool?).GetMethod("get_Value", new Type[] { })!), Expression.Constant(1, typeof(int)), Expression.Constant(0, typeof(int))), typeof(int?)),
						Expression.Constant(null!, typeof(int?))),
					convertToInt),
				Expression.Lambda<Func<int?, bool?>>(
					Expression.Condition(
						Expression.Property(convertToBool, typeof(int?).GetMethod("get_HasValue", new Type[] { })!),
						Expression.Convert(Expression.Equal(convertToBool, Expression.Convert(Expression.Constant(1, typeof(int)), typeof(int?))), typeof(bool?)),
						Expression.Constant(null!, typeof(bool?))),
					convertToBool));

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置 bool 类型与 tinyint 类型进行转换
		/// </summary>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder SetBoolAsTinyIntConverter(this PropertyBuilder builder)
		{
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			var convertToTinyint = Expression.Parameter(typeof(bool));
			var convertToBool = Expression.Parameter(typeof(byte));

			// This is the same logic as the private tinyint variant. The stored byte is 1 for true
			// and 0 for false, and any stored byte other than 1 reads as false.
			var converter = new ValueConverter<bool, byte>(
				Expression.Lambda<Func<bool, byte>>(
					Expression.Convert(Expression.Condition(convertToTinyint, Expression.Constant(1, typeof(int)), Expression.Constant(0, typeof(int))), typeof(byte)),
					convertToTinyint),
				Expression.Lambda<Func<byte, bool>>(
					Expression.Equal(Expression.Convert(convertToBool, typeof(int)), Expression.Constant(1, typeof(int))),
					convertToBool));

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置枚举类型转换成数据库 tinyint 类型
		/// </summary>
		/// <typeparam name="TProperty">枚举类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder<TProperty> SetEnumAsTinyIntConverter<TProperty>(this PropertyBuilder<TProperty> builder)
			where TProperty : struct, Enum
		{
			// Each enum overload only checks the builder and delegates to the matching Converter
			// factory. The where constraint limits TProperty to non-nullable enum types.
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			// The returned converter maps TProperty to byte, so enum values outside 0–255 throw on
			// save.
			var converter = Converters.Converter.CreateEnumToTinyIntConverter<TProperty>();

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置枚举类型转换成数据库 int 类型
		/// </summary>
		/// <typeparam name="TProperty">枚举类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder<TProperty> SetEnumAsIntConverter<TProperty>(this PropertyBuilder<TProperty> builder)
			where TProperty : struct, Enum
		{
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			var converter = Converters.Converter.CreateEnumToIntConverter<TProperty>();

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置枚举类型转换成数据库 char 类型
		/// </summary>
		/// <typeparam name="TProperty">枚举类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder<TProperty> SetEnumAsCharConverter<TProperty>(this PropertyBuilder<TProperty> builder)
			where TProperty : struct, Enum
		{
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			// With the char mapping, reading back succeeds only for enums whose underlying type is
			// int.
			var converter = Converters.Converter.CreateEnumToCharConverter<TProperty>();

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置可为空的枚举类型转换成数据库 char 类型
		/// </summary>
		/// <typeparam name="TProperty">枚举类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder<TProperty?> SetNullableEnumAsCharConverter<TProperty>(this PropertyBuilder<TProperty?> builder)
			where TProperty : struct, Enum
		{
			// The nullable overloads are declared on PropertyBuilder<TProperty?>, so they apply
			// only to properties declared as a nullable enum.
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			// The nullable char conversion is built by NullableCharToEnumConverter rather than
			// from expressions here.
			var converter = Converters.Converter.CreateNullableEnumToCharConverter<TProperty>();

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置可为空的枚举类型转换成数据库 tinyint 类型
		/// </summary>
		/// <typeparam name="TProperty">枚举类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder<TProperty?> SetNullableEnumAsTinyIntConverter<TProperty>(this PropertyBuilder<TProperty?> builder)
			where TProperty : struct, Enum
		{
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			// The nullable tinyint conversion comes from NullableByteToEnumConverter.
			var converter = Converters.Converter.CreateNullableEnumToTinyIntConverter<TProperty>();

			return builder.HasConversion(converter);
		}

		/// <summary>
		/// 设置可为空的枚举类型转换成数据库 int 类型
		/// </summary>
		/// <typeparam name="TProperty">枚举类型</typeparam>
		/// <param name="builder">模型属性构建器</param>
		/// <returns>模型属性构建器</returns>
		public static PropertyBuilder<TProperty?> SetNullableEnumAsIntConverter<TProperty>(this PropertyBuilder<TProperty?> builder)
			where TProperty : struct, Enum
		{
			if (builder is null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			// The nullable int conversion comes from NullableIntToEnumConverter.
			var converter = Converters.Converter.CreateNullableEnumToIntConverter<TProperty>();

			return builder.HasConversion(converter);
		}
	}
}
