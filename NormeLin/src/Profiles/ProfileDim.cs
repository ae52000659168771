namespace NormeLin.Profiles
{
  public enum ProfileDim
  {
    /// <summary>
    /// Explicit values keep each dimension's number fixed if members are reordered or added.
    /// </summary>
    H = 0,
    H1 = 1,

    B = 2,
    C = 3,

    A = 4,
    A1 = 5,

    E = 6,
    R = 7,

    B1 = 8,
    C1 = 9,

    E1 = 10,
    R1 = 11,
    R2 = 12,

    Ex = 13,
    Ey = 14,

    Tr = 15,
    Tr1 = 16,

    Prc = 17,
    Prc1 = 18,

    /// <summary>
    /// Geometry and Image come last in the numbering.
    /// </summary>
    Geometry = 19,
    Image = 20,

    /// <summary>
    /// The dimension 160's profile-dimension mapper gives a DTO value it does not list (no column holds it); value chosen.
    /// </summary>
    Invalid = -1
  }
}
