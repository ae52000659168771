/*
 * Interface languages with explicit values 0 to 15, so reordering the lines leaves the stored
 * numbers unchanged.
 */
namespace ZalneBex.Default.Enums;

public enum Language
{
    French = 0,
    English = 1,
    Italian = 2,
    German = 3,
    Spanish = 4,
    Dutch = 5,
    Portuguese = 6,
    Russian = 7,
    EnglishUS = 8,
    Chinese = 9,
    Polish = 10,
    Korean = 11,
    Turkish = 12,
    Japanese = 13,
    ChineseTraditional = 14,
    Slovak = 15,
}
