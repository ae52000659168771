/*
 * Known host versions; Unknown is zero, so an unset value reads as Unknown.
 */
namespace QuavoRio.Api
{
    public enum TeklaVersion
    {
        Unknown = 0,
        Tekla2019 = 20,
        Tekla2019i = 21,
        Tekla2020 = 22,
        Tekla2021 = 23,
        Tekla2022 = 24,
        Tekla2023 = 25,
        Tekla2024 = 26,
        Tekla2025 = 27,
        Tekla2026 = 28
    }
}
