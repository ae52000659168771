/*
 * Profile dimension codes numbered 0 to 18 without gaps; unlike the other enums here, none carries
 * a Description.
 */
namespace NormeLin.HttpServices.Profiles.Dto;

public enum ProfileDimDto
{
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
}
