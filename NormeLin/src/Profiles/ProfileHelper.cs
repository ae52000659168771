/*
 * Decides, for each profile category, which dimensions it accepts and how it nests, and checks a
 * given set of dimensions against that. GetDimList builds the description list for a category from
 * a series of independent membership tests. HaveInvalidDims calls GetDimList to find the dims a
 * category does not accept, optionally counting only editable ones, and GetNestingType maps a
 * category to its nesting type. No state is kept between calls, and each result is rebuilt from
 * the category alone.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.Profiles;

/// <summary>
/// GetDimList and GetNestingType are extension methods, so callers write category.GetDimList(), as
/// HaveInvalidDims does.
/// </summary>
public static class ProfileHelper
{
    /// <summary>
    /// Retorna els Dims de la llista <paramref name="dims"/> que no són vàlids en la categoria
    /// <paramref name="category"/>.
    /// És a dir, els dims de la llista <paramref name="dims"/> que no estan contenen en la llista
    /// <see cref="GetDimList(ProfileCategory)"/>.
    /// </summary>
    /// <param name="dims"></param>
    /// <param name="category"></param>
    /// <param name="checkEditable">
    /// Indica si a més del dim també s'ha de verificar que sigui editable.
    /// parametritzem aquesta funcionalitat perque no sempre s'ha d'aplicar.
    /// Per exemple no té sentit en el càlcul de preus.
    /// </param>
    public static IReadOnlySet<ProfileDim> HaveInvalidDims(
        IEnumerable<ProfileDim> dims,
        ProfileCategory category,
        bool checkEditable)
    {
        // Builds the accepted dims as a hash set from the category's descriptions. With
        // checkEditable true, only descriptions whose Editable is true count, so a dim that the
        // category has but marks as not editable is reported as invalid. For Plate, whose list
        // holds A and E, passing {A, H} with checkEditable false yields {H}.
        var validDims = checkEditable
            ? category.GetDimList().Where(x => x.Editable).Select(d => d.Dim).ToHashSet()
            : category.GetDimList().Select(d => d.Dim).ToHashSet();
        // Keeps the input dims missing from the accepted set. The result is a set, so a dim
        // repeated in the input appears once, and empty input gives an empty set. Categories with
        // an empty list, such as ConeBase, report every given dim.
        return dims.Where(d => !validDims.Contains(d)).ToHashSet();
    }

    /// <summary>
    /// Retorna la llista dels ProfileDims vàlids i els seus Tipus per una
    /// categoria de perfils <see cref="ProfileCategory"/>
    /// </summary>
    public static ProfileDimDescriptionList GetDimList(this ProfileCategory category)
    {
        // Each if below is an independent test that adds at most one description, in the order of
        // the tests. No dim is added twice for one category, because the two B1 tests and the two
        // C1 tests cover disjoint categories. Tube, for example, passes the tests for H, B, A, E,
        // R, R1, Ex, Ey, Tr and Prc, ten dims in all. DorledoralDome, Ellipsoidal_dome and
        // ConeBase pass none of the tests and get an empty list.
        ProfileDimDescriptionList result = [];

        if (category == ProfileCategory.Cut_through)
            result.Add(new DoubleProfileDimDescription(ProfileDim.H1, false, true));

        // H is added unless the category is one of the five named here. Its third constructor
        // argument is false only for Bent_sheet, and the test for B just below uses the same
        // argument.
        if (category != ProfileCategory.Sheet &&
            category != ProfileCategory.Plate &&
            category != ProfileCategory.DorledoralDome &&
            category != ProfileCategory.Ellipsoidal_dome &&
            category != ProfileCategory.ConeBase)

            result.Add(new DoubleProfileDimDescription(ProfileDim.H, false, category != ProfileCategory.Bent_sheet));

        // B is excluded from more categories than H, so Bent, Bar, ConeContour, Moor_stone and
        // Flattening get H but no B.
        if (category != ProfileCategory.Bent &&
            category != ProfileCategory.Sheet &&
            category != ProfileCategory.Plate &&
            category != ProfileCategory.Bar &&
            category != ProfileCategory.ConeContour &&
            category != ProfileCategory.Moor_stone &&
            category != ProfileCategory.Flattening &&
            category != ProfileCategory.DorledoralDome &&
            category != ProfileCategory.Ellipsoidal_dome &&
            category != ProfileCategory.ConeBase)

            result.Add(new DoubleProfileDimDescription(ProfileDim.B, false, category != ProfileCategory.Bent_sheet));

        // C is added only for the twelve categories named here.
        if (category == ProfileCategory.U ||
            category == ProfileCategory.PerfilactT ||
            category == ProfileCategory.Rectangular ||
            category == ProfileCategory.Arched_slat ||
            category == ProfileCategory.Triangular ||
            category == ProfileCategory.RectangularHole ||
            category == ProfileCategory.Clip ||
            category == ProfileCategory.Alveoli ||
            category == ProfileCategory.U12t ||
            category == ProfileCategory.U12t25 ||
            category == ProfileCategory.Cut_through ||
            category == ProfileCategory.U18t)

            result.Add(new DoubleProfileDimDescription(ProfileDim.C, false, true));

        // Sheet passes only this test, so A is its single dim.
        if (category != ProfileCategory.Flattening &&
            category != ProfileCategory.DorledoralDome &&
            category != ProfileCategory.ConeContour &&
            category != ProfileCategory.Ellipsoidal_dome &&
            category != ProfileCategory.ConeBase)

            result.Add(new DoubleProfileDimDescription(ProfileDim.A, false, true));

        // E uses the longest exclusion list. Any category not named, such as Plate, Tube or
        // PerfilactT, gets it, so Plate ends with A and E.
        if (category != ProfileCategory.Pipe &&
            category != ProfileCategory.U &&
            category != ProfileCategory.H12_24 &&
            category != ProfileCategory.H18 &&
            category != ProfileCategory.Bent &&
            category != ProfileCategory.Sheet &&
            category != ProfileCategory.Mooring &&
            category != ProfileCategory.Moor_stone &&
            category != ProfileCategory.Flattening &&
            category != ProfileCategory.Arched_slat &&
            category != ProfileCategory.Triangular &&
            category != ProfileCategory.DorledoralDome &&
            category != ProfileCategory.Ellipsoidal_dome &&
            category != ProfileCategory.ConeBase &&
            category != ProfileCategory.U12t &&
            category != ProfileCategory.U12t25 &&
            category != ProfileCategory.Cut_through &&
            category != ProfileCategory.U18t &&
            category != ProfileCategory.Bar &&
            category != ProfileCategory.ConeContour &&
            category != ProfileCategory.Bent_sheet)

            result.Add(new DoubleProfileDimDescription(ProfileDim.E, false, true));

        // R likewise goes to every category not named here, so Tube and U have it while
        // Rectangular and PerfilactT do not.
        if (category != ProfileCategory.PerfilactT &&
            category != ProfileCategory.Rectangular &&
            category != ProfileCategory.Bent &&
            category != ProfileCategory.Sheet &&
            category != ProfileCategory.Plate &&
            category != ProfileCategory.Horm_Based_U &&
            category != ProfileCategory.Bar &&
            category != ProfileCategory.ConeContour &&
            category != ProfileCategory.Bent_sheet &&
            category != ProfileCategory.Moor_stone &&
            category != ProfileCategory.Flattening &&
            category != ProfileCategory.DorledoralDome &&
            category != ProfileCategory.Ellipsoidal_dome &&
            category != ProfileCategory.ConeBase)

            result.Add(new DoubleProfileDimDescription(ProfileDim.R, false, true));

        if (category == ProfileCategory.Rectangular ||
            category == ProfileCategory.U12t25 ||
            category == ProfileCategory.Cut_through)

            result.Add(new DoubleProfileDimDescription(ProfileDim.B1, false, true));

        // PerfilactT gets B1 from its own test, which differs from the test above only in passing
        // true as the second constructor argument. The C1 pair below splits the same way.
        if (category == ProfileCategory.PerfilactT)
            result.Add(new DoubleProfileDimDescription(ProfileDim.B1, true, true));

        if (category == ProfileCategory.Rectangular ||
            category == ProfileCategory.Clip ||
            category == ProfileCategory.U12t25 ||
            category == ProfileCategory.U18t)

            result.Add(new DoubleProfileDimDescription(ProfileDim.C1, false, true));

        if (category == ProfileCategory.PerfilactT)
            result.Add(new DoubleProfileDimDescription(ProfileDim.C1, true, true));

        // From this test to the end, each test names the categories that get the dim, so a
        // category not named in a test is left without it.
        if (category == ProfileCategory.PerfilactT ||
            category == ProfileCategory.Rectangular ||
            category == ProfileCategory.RectangularHole)

            result.Add(new DoubleProfileDimDescription(ProfileDim.E1, false, true));

        if (category == ProfileCategory.Tube ||
            category == ProfileCategory.H ||
            category == ProfileCategory.H12_24 ||
            category == ProfileCategory.Rectangular_tube ||
            category == ProfileCategory.H25 ||
            category == ProfileCategory.Clip ||
            category == ProfileCategory.Alveoli)

            result.Add(new DoubleProfileDimDescription(ProfileDim.R1, false, true));

        // R2 goes only to H25 and H12_24, which both also pass the R1 test, so R2 never appears
        // without R1.
        if (category == ProfileCategory.H25 ||
            category == ProfileCategory.H12_24)

            result.Add(new DoubleProfileDimDescription(ProfileDim.R2, false, true));

        // Ex has the widest explicit list, with thirteen categories.
        if (category == ProfileCategory.Tube ||
            category == ProfileCategory.Round_tube ||
            category == ProfileCategory.H ||
            category == ProfileCategory.H12 ||
            category == ProfileCategory.PerfilactT ||
            category == ProfileCategory.Rectangular ||
            category == ProfileCategory.H12_24 ||
            category == ProfileCategory.H18 ||
            category == ProfileCategory.Rectangular_tube ||
            category == ProfileCategory.Arched_slat ||
            category == ProfileCategory.Triangular ||
            category == ProfileCategory.H25 ||
            category == ProfileCategory.LWTube)

            result.Add(new DoubleProfileDimDescription(ProfileDim.Ex, false, true));

        // Tube, H12_24 and H18 get both Ex and Ey, Round_tube gets Ex only, and Pipe and U get Ey
        // only.
        if (category == ProfileCategory.Tube ||
            category == ProfileCategory.Pipe ||
            category == ProfileCategory.U ||
            category == ProfileCategory.H12_24 ||
            category == ProfileCategory.H18)

            result.Add(new DoubleProfileDimDescription(ProfileDim.Ey, false, true));

        if (category == ProfileCategory.Tube ||
            category == ProfileCategory.Round_tube ||
            category == ProfileCategory.Pipe ||
            category == ProfileCategory.U ||
            category == ProfileCategory.H ||
            category == ProfileCategory.H12 ||
            category == ProfileCategory.H12_24 ||
            category == ProfileCategory.H18 ||
            category == ProfileCategory.Rectangular_tube)

            result.Add(new DoubleProfileDimDescription(ProfileDim.Tr, false, true));

        // Tr1 goes to H, H12, H12_24, H18 and H25. H25 is absent from the Tr test above, so it
        // gets Tr1 without Tr.
        if (category == ProfileCategory.H ||
            category == ProfileCategory.H12 ||
            category == ProfileCategory.H12_24 ||
            category == ProfileCategory.H18 ||
            category == ProfileCategory.H25)

            result.Add(new DoubleProfileDimDescription(ProfileDim.Tr1, false, true));

        if (category == ProfileCategory.Tube ||
            category == ProfileCategory.H ||
            category == ProfileCategory.H25 ||
            category == ProfileCategory.PerfilactT)

            result.Add(new DoubleProfileDimDescription(ProfileDim.Prc, false, true));

        // Prc1 goes only to H25 and PerfilactT, which both also pass the Prc test.
        if (category == ProfileCategory.H25 ||
            category == ProfileCategory.PerfilactT)

            result.Add(new DoubleProfileDimDescription(ProfileDim.Prc1, false, true));

        // Bent_sheet is the only category that gets byte-array descriptions, Geometry here and
        // Image next. It therefore ends with H, B, A, Geometry and Image.
        if (category == ProfileCategory.Bent_sheet)
            result.Add(new ByteArrayProfileDimDescription(ProfileDim.Geometry, true));

        if (category == ProfileCategory.Bent_sheet)
            result.Add(new ByteArrayProfileDimDescription(ProfileDim.Image, true));

        return result;
    }

    /// <summary>
    /// Retorna el tipus d'imbricament corresponent a una categoria de perfil
    /// </summary>
    public static ProfileNestingType GetNestingType(this ProfileCategory category)
    {
        // Bent maps to Both, and Sheet, Plate and Horm_Based_U map to Plate. The thirteen
        // categories in the first arm map to Section. Every other value, including Rectangular,
        // H25, Bent_sheet and any unnamed enum value, falls to None through the discard arm.
        return category switch
        {
            ProfileCategory.Round_tube or
            ProfileCategory.Tube or
            ProfileCategory.Pipe or
            ProfileCategory.H12 or
            ProfileCategory.H or
            ProfileCategory.PerfilactT or
            ProfileCategory.H12_24 or
            ProfileCategory.H18 or
            ProfileCategory.Mooring or
            ProfileCategory.Moor_stone or
            ProfileCategory.Flattening or
            ProfileCategory.U12t or
            ProfileCategory.U
            => ProfileNestingType.Section,
            ProfileCategory.Bent
            => ProfileNestingType.Both,
            ProfileCategory.Sheet or
            ProfileCategory.Plate or
            ProfileCategory.Horm_Based_U
            => ProfileNestingType.Plate,
            _ => ProfileNestingType.None
        };
    }
}
