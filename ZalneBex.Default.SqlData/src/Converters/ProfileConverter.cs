/*
 * Stores a profile category enum in a single-character database column for Entity Framework Core,
 * and reads it back. The public factory builds a converter whose write direction calls ToChar and
 * whose read direction calls FromChar. The two switches must stay exact inverses: 35 categories
 * map to the 26 uppercase letters and the digits 1 through 9, each used once. With that, any value
 * written comes back as the same category.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ZalneBex.Default.Enums;
using System;

namespace ZalneBex.Default.SqlData.Converters
{
    /// <summary>
    /// Internal and stateless, so each call to the factory returns a new converter object.
    /// </summary>
    internal static class ProfileConverter
    {
        /// <summary>
        /// Convert between ProfileCategoryEntity enum and character representation (case-sensitive)
        /// </summary>
        public static ValueConverter CreateProfileCategoryToCharConverter()
        {
            // The lambdas only forward to the private methods, so the mapping lives in one place.
            // EF Core calls the first when it sends an entity value to the database and the second
            // when it builds an entity from a row.
            return new ValueConverter<ProfileCategoryEntity, char>(
                value => ToChar(value),
                value => FromChar(value)
            );
        }

        /// <summary>
        /// An enum value outside the 35 listed arms, such as an integer cast to the enum, throws
        /// rather than writing a default character. That stops an unmapped value from reaching the
        /// column silently.
        /// </summary>
        private static char ToChar(ProfileCategoryEntity value)
        {
            // Some characters don't follow the member names, for example Load is 'N', Energy is
            // 'L' and Bytes is '7'. Any change here must be mirrored in FromChar.
            return value switch
            {
                ProfileCategoryEntity.Total => 'T',
                ProfileCategoryEntity.Average => 'A',
                ProfileCategoryEntity.Load => 'N',
                ProfileCategoryEntity.Water => 'C',
                ProfileCategoryEntity.Electricity => 'B',
                ProfileCategoryEntity.Power => 'P',
                ProfileCategoryEntity.Degree => 'D',
                ProfileCategoryEntity.Energy => 'L',
                ProfileCategoryEntity.Pressure => 'E',
                ProfileCategoryEntity.Fahrenheit => 'F',
                ProfileCategoryEntity.Ampere => 'H',
                ProfileCategoryEntity.Gravity => 'G',
                ProfileCategoryEntity.Bytes => '7',
                ProfileCategoryEntity.Frequency => '8',
                ProfileCategoryEntity.Percent => 'Z',
                ProfileCategoryEntity.Ppm => 'U',
                ProfileCategoryEntity.Rpm => 'R',
                ProfileCategoryEntity.Kbytes => '5',
                ProfileCategoryEntity.Mbytes => '6',
                ProfileCategoryEntity.Ppb => 'Y',
                ProfileCategoryEntity.ResolarRad => '1',
                ProfileCategoryEntity.SolarRad => 'V',
                ProfileCategoryEntity.Ppt => 'O',
                ProfileCategoryEntity.Av => 'I',
                ProfileCategoryEntity.Uvindex => 'J',
                ProfileCategoryEntity.Pi => 'K',
                ProfileCategoryEntity.Millibar => 'W',
                ProfileCategoryEntity.Speed => 'M',
                ProfileCategoryEntity.Rainfall => '2',
                ProfileCategoryEntity.EvapoTranspiration => '3',
                ProfileCategoryEntity.Conductivity => '4',
                ProfileCategoryEntity.DewPointDepression => 'X',
                ProfileCategoryEntity.Schedule => 'S',
                ProfileCategoryEntity.TemperatureIndex => 'Q',
                ProfileCategoryEntity.Gbytes => '9',
                _ => throw new ArgumentOutOfRangeException(nameof(value), $"Unknown ProfileCategoryEntity value: {value}")
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so a stored 't' or '0' throws instead of reading
        /// as Total or any other category.
        /// </summary>
        private static ProfileCategoryEntity FromChar(char value)
        {
            // Each arm undoes the matching arm in ToChar. For example, Kbytes is written as '5'
            // and '5' reads back as Kbytes. Adding a category means adding one arm here and one
            // there with a character not yet used.
            return value switch
            {
                'T' => ProfileCategoryEntity.Total,
                'A' => ProfileCategoryEntity.Average,
                'N' => ProfileCategoryEntity.Load,
                'C' => ProfileCategoryEntity.Water,
                'B' => ProfileCategoryEntity.Electricity,
                'P' => ProfileCategoryEntity.Power,
                'D' => ProfileCategoryEntity.Degree,
                'L' => ProfileCategoryEntity.Energy,
                'E' => ProfileCategoryEntity.Pressure,
                'F' => ProfileCategoryEntity.Fahrenheit,
                'H' => ProfileCategoryEntity.Ampere,
                'G' => ProfileCategoryEntity.Gravity,
                '7' => ProfileCategoryEntity.Bytes,
                '8' => ProfileCategoryEntity.Frequency,
                'Z' => ProfileCategoryEntity.Percent,
                'U' => ProfileCategoryEntity.Ppm,
                'R' => ProfileCategoryEntity.Rpm,
                '5' => ProfileCategoryEntity.Kbytes,
                '6' => ProfileCategoryEntity.Mbytes,
                'Y' => ProfileCategoryEntity.Ppb,
                '1' => ProfileCategoryEntity.ResolarRad,
                'V' => ProfileCategoryEntity.SolarRad,
                'O' => ProfileCategoryEntity.Ppt,
                'I' => ProfileCategoryEntity.Av,
                'J' => ProfileCategoryEntity.Uvindex,
                'K' => ProfileCategoryEntity.Pi,
                'W' => ProfileCategoryEntity.Millibar,
                'M' => ProfileCategoryEntity.Speed,
                '2' => ProfileCategoryEntity.Rainfall,
                '3' => ProfileCategoryEntity.EvapoTranspiration,
                '4' => ProfileCategoryEntity.Conductivity,
                'X' => ProfileCategoryEntity.DewPointDepression,
                'S' => ProfileCategoryEntity.Schedule,
                'Q' => ProfileCategoryEntity.TemperatureIndex,
                '9' => ProfileCategoryEntity.Gbytes,
                _ => throw new ArgumentOutOfRangeException(nameof(value), $"Unknown char value: '{value}'")
            };
        }
    }
}
