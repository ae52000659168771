/*
 * Builds EF Core value converters that store enum properties as byte, int or char columns and read
 * them back. The non-nullable converters are assembled by hand as expression trees, because
 * ValueConverter takes expressions rather than delegates. The nullable variants are handed off to
 * the separate Nullable*ToEnumConverter classes. PropertyBuilderExtension calls these factories
 * and attaches the result to a property with HasConversion.
 */
using System;
using System.Linq.Expressions;

namespace ZalneBex.Core.SqlData.Converters
{
	/// <summary>
	/// 转换器
	/// </summary>
	internal static class Converter
	{
		/// <summary>
		/// 创建枚举类型转 tinyint
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <returns>转换器</returns>
		public static Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter CreateEnumToTinyIntConverter<TEnum>()
			where TEnum : struct, Enum
		{
			// On write, the enum is boxed to object and passed to Convert.ToByte(object), which
			// converts through the enum's IConvertible. Values outside 0–255 (for example -1 or
			// 300) throw OverflowException instead of wrapping.
			var convertToTinyint = Expression.Parameter(typeof(TEnum));
			var convertToEnum = Expression.Parameter(typeof(byte));

			// On read, Enum.ToObject(typeof(TEnum), byte) returns a boxed enum, which is then
			// unboxed to TEnum. A stored byte with no matching named member (say 9) still yields a
			// TEnum whose numeric value is 9.
			return new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<TEnum, byte>(
				Expression.Lambda<Func<TEnum, byte>>(
					Expression.Call(null, typeof(Convert).GetMethod("ToByte", new Type[] { typeof(object) })!, Expression.Convert(convertToTinyint, typeof(object))),
					convertToTinyint),
				Expression.Lambda<Func<byte, TEnum>>(
					Expression.Convert(Expression.Call(null, typeof(Enum).GetMethod("ToObject", new Type[] { typeof(Type), typeof(byte) })!, Expression.Constant(typeof(TEnum), typeof(Type)), convertToEnum), typeof(TEnum)),
					convertToEnum));
		}

		/// <summary>
		/// 创建枚举类型转 int
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <returns>转换器</returns>
		public static Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter CreateEnumToIntConverter<TEnum>()
			where TEnum : struct, Enum
		{
			// This works the same way as the tinyint converter, but uses Convert.ToInt32(object).
			// An enum with a long underlying type and a value above int.MaxValue throws
			// OverflowException on write.
			var convertToInt = Expression.Parameter(typeof(TEnum));
			var convertToEnum = Expression.Parameter(typeof(int));

			return new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<TEnum, int>(
				Expression.Lambda<Func<TEnum, int>>(
					Expression.Call(null, typeof(Convert).GetMethod("ToInt32", new Type[] { typeof(object) })!, Expression.Convert(convertToInt, typeof(object))),
					convertToInt),
				Expression.Lambda<Func<int, TEnum>>(
				Expression.Convert(Expression.Call(null, typeof(Enum).GetMethod("ToObject", new Type[] { typeof(Type), typeof(int) })!, Expression.Constant(typeof(TEnum), typeof(Type)), convertToEnum), typeof(TEnum)),
				convertToEnum));
		}

		/// <summary>
		/// 创建枚举类型转 char
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <returns>转换器</returns>
		public static Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter CreateEnumToCharConverter<TEnum>()
			where TEnum : struct, Enum
		{
			// On write, the enum goes through Convert.ToInt32 and then an unchecked
			// Expression.Convert to char, so the number becomes its character code. For example,
			// 65 is stored as 'A'.
			var convertToChar = Expression.Parameter(typeof(TEnum));
			var convertToEnum = Expression.Parameter(typeof(char));

			// On read, the char is widened to int, boxed, and then unboxed straight to TEnum. That
			// unboxing only succeeds when TEnum's underlying type is int; other underlying types
			// raise InvalidCastException at runtime.
			return new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<TEnum, char>(
				Expression.Lambda<Func<TEnum, char>>(
					Expression.Convert(Expression.Call(null, typeof(Convert).GetMethod("ToInt32", new Type[] { typeof(object) })!, Expression.Convert(convertToChar, typeof(object))), typeof(char)),
					convertToChar),
				Expression.Lambda<Func<char, TEnum>>(
					Expression.Convert(Expression.Convert(Expression.Convert(convertToEnum, typeof(int)), typeof(object)), typeof(TEnum)),
					convertToEnum));
		}

		/// <summary>
		/// 创建可为空的枚举类型转 tinyint
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <returns>转换器</returns>
		public static Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter CreateNullableEnumToTinyIntConverter<TEnum>()
			where TEnum : struct, Enum
		{
			// Nullable enums need their own converter types, because these expression-built
			// converters have no null branch.
			return new Converters.NullableByteToEnumConverter<TEnum>();
		}

		/// <summary>
		/// 创建可为空的枚举类型转 int
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <returns>转换器</returns>
		public static Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter CreateNullableEnumToIntConverter<TEnum>() where TEnum : struct, Enum
		{
			return new Converters.NullableIntToEnumConverter<TEnum>();
		}

		/// <summary>
		/// 创建可为空的枚举类型转 char
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <returns>转换器</returns>
		public static Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter CreateNullableEnumToCharConverter<TEnum>()
			where TEnum : struct, Enum
		{
			return new Converters.NullableCharToEnumConverter<TEnum>();
		}
	}
}
