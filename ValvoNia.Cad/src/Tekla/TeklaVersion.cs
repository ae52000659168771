using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Tekla
{
    /// <summary>
    /// The values jump from 0 to 18. Members after Tekla2019i count up from 19, so Tekla2020 is 20
    /// and Tekla2026 is 26.
    /// </summary>
    public enum TeklaVersion
    {
        TeklaUnknown = 0,
        Tekla2019 = 18,
        Tekla2019i = 19,
        Tekla2020,
        Tekla2021,
        Tekla2022,
        Tekla2023,
        Tekla2024,
        Tekla2025,
        Tekla2026,
        // Another version's "any version" that QuavoRio (017) connects with (the newest running one); own value (chosen).
        Latest = 99
    }
}
