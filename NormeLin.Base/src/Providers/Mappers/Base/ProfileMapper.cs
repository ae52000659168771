using System.Collections.Generic;
using Core = ValvoNia;

namespace NormeLin.Base.Providers.Mappers.Base
{
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Painting;
    using NormeLin.Base.PlateScrap;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Scrap;
    using Jalvavel.Logic.Objects.Base;

    /// <summary>
    /// Classe de mapping des données entre la couche DAL et la couche métier.
    /// </summary>
    static class ProfileMapper
    {
        #region Profile

        /// <summary>
        /// Permet de retourner un objet <see cref="Profile"/> depuis un objet <see cref="Profile_Row"/>.
        /// </summary>
        /// <returns>La donnée de type <see cref="Profile"/> de la classe métier.
        ///     <para>Column <see cref="Profile_Row.PRF_ID"/>          map sur <see cref="Profile.Id"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_A"/>           map sur <see cref="Profile.A"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_A1"/>          map sur <see cref="Profile.A1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_B"/>           map sur <see cref="Profile.B"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_B1"/>          map sur <see cref="Profile.B1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_C"/>           map sur <see cref="Profile.C"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_C1"/>          map sur <see cref="Profile.C1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_CAT"/>         map sur <see cref="Profile.Category"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_DES"/>         map sur <see cref="Profile.Description"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_E"/>           map sur <see cref="Profile.E"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_E1"/>          map sur <see cref="Profile.E1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_EX"/>          map sur <see cref="Profile.EX"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_EY"/>          map sur <see cref="Profile.EY"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_H"/>           map sur <see cref="Profile.H"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_H1"/>          map sur <see cref="Profile.H1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_NAM"/>         map sur <see cref="Profile.Name"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_PDS"/>         map sur <see cref="Profile.Weight"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_PRC"/>         map sur <see cref="Profile.PRC"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_PRC1"/>        map sur <see cref="Profile.PRC1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_R"/>           map sur <see cref="Profile.R"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_R1"/>          map sur <see cref="Profile.R1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_R2"/>          map sur <see cref="Profile.R2"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_SEC"/>         map sur <see cref="Profile.Section"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_SRF"/>         map sur <see cref="Profile.Surface"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_TR"/>          map sur <see cref="Profile.TR"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_TR1"/>         map sur <see cref="Profile.TR1"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_UNI"/>         map sur <see cref="Profile.Unit"/></para>
        ///     <para>Column <see cref="Profile_Row.PRF_SCRAP"/>       map sur <see cref="Profile.ScrapLength"/></para>
        /// </returns>
        internal static Profile ProfileRowToProfile(Profile_Row profileRow)
        {
            // The result stays null unless a row is given, so callers must check for null before
            // use.
            Profile profile = null;

            if (profileRow != null)
            {
                // Retourne une instance unique de l'objet Profile.
                profile = MapperHelper.GetLogicObjectReference<Profile>(profileRow);

                // Mapping the same row again refreshes the fields below rather than building a
                // second object.
                profile.Id = profileRow.PRF_ID.ToInt32();
                profile.A = profileRow.PRF_A.ToDouble();
                profile.A1 = profileRow.PRF_A1.ToDouble();
                profile.B = profileRow.PRF_B.ToDouble();
                profile.B1 = profileRow.PRF_B1.ToDouble();
                profile.C = profileRow.PRF_C.ToDouble();
                profile.C1 = profileRow.PRF_C1.ToDouble();
                // An unrecognised or missing category becomes Unknow instead of failing.
                // Downstream code cannot tell a bad stored value from a genuinely unknown one.
                profile.Category = profileRow.PRF_CAT.ToEnumType<Core.Base.Enums.Profile_Category>(Core.Base.Enums.Profile_Category.Unknow);
                // Description uses the nullable trim, so an absent description can stay null. Name
                // below uses the plain trim and is meant to always yield a usable string.
                profile.Description = profileRow.PRF_DES.ToTrimNullable();
                profile.E = profileRow.PRF_E.ToDouble();
                profile.E1 = profileRow.PRF_E1.ToDouble();
                profile.EX = profileRow.PRF_EX.ToDouble();
                profile.EY = profileRow.PRF_EY.ToDouble();
                profile.H = profileRow.PRF_H.ToDouble();
                profile.H1 = profileRow.PRF_H1.ToDouble();
                profile.Name = profileRow.PRF_NAM.ToTrim();
                profile.Weight = profileRow.PRF_PDS.ToDouble();
                profile.PRC = profileRow.PRF_PRC.ToDouble();
                profile.PRC1 = profileRow.PRF_PRC1.ToDouble();
                profile.R = profileRow.PRF_R.ToDouble();
                profile.R1 = profileRow.PRF_R1.ToDouble();
                profile.R2 = profileRow.PRF_R2.ToDouble();
                profile.Section = profileRow.PRF_SEC.ToDouble();
                profile.Surface = profileRow.PRF_SRF.ToDouble();
                profile.TR = profileRow.PRF_TR.ToDouble();
                profile.TR1 = profileRow.PRF_TR1.ToDouble();
                // An unrecognised unit falls back to Unknow in the same way as the category.
                profile.Unit = profileRow.PRF_UNI.ToEnumType<Core.Base.Enums.Unite>(Core.Base.Enums.Unite.Unknow);
                // ScrapLength is the only nullable measure on a profile, so "no scrap length set"
                // stays distinct from a length of zero. All other dimensions collapse missing
                // values to a plain double.
                profile.ScrapLength = profileRow.PRF_SCRAP.ToDoubleNullable();
            }

            // Si profileRow == null la fonction retournera null.
            return profile;
        }

        /// <summary>
        /// Permet de retourner une liste d'objets <see cref="Profile"/> depuis une table d'objets <see cref="Profile_Table"/>.
        /// </summary>
        /// <remarks>
        /// Utilise la fonction <see cref="ProfileMapper.ProfileRowToProfile"/>.
        /// </remarks>
        /// <returns>La donnée de type liste d'objets <see cref="Profile"/> de la classe métier.</returns>
        internal static List<Profile> ProfileTableToProfilesList(Profile_Table profileTable)
        {
            // The list stays null when no table is given, and callers must handle that separately
            // from an empty list.
            List<Profile> MyList = null;

            if (profileTable != null)
            {
                // A table that exists but has no rows gives an empty list, not null.
                MyList = new List<Profile>();

                if (profileTable.Count > 0)
                {
                    // The list keeps the table's row order, with one entry per row.
                    foreach (Profile_Row cRow in profileTable)
                    {
                        // Each row goes through the single-row mapper, so the list holds the same
                        // shared instances that single-row mapping returns.
                        MyList.Add(ProfileRowToProfile(cRow));
                    }
                }
            }

            return MyList;
        }

        #endregion Profile

        #region Painting

        /// <summary>
        /// Permet de retourner un objet <see cref="Painting"/> depuis un objet <see cref="Painting_Row"/>.
        /// </summary>
        /// <returns>La donnée de type <see cref="Painting"/> de la classe métier.
        ///     <para>Column <see cref="Painting_Row.PNT_ID"/>         map sur <see cref="Painting.Id"/></para>
        ///     <para>Column <see cref="Painting_Row.PNT_NOM"/>        map sur <see cref="Painting.Name"/></para>
        ///     <para>Column <see cref="Painting_Row.PNT_THK"/>        map sur <see cref="Painting.Thickness"/></para>
        /// </returns>
        internal static Painting PaintingRowToPainting(Painting_Row paintingRow)
        {
            // The result stays null when no row is given.
            Painting painting = null;

            if (paintingRow != null)
            {
                // Retourne une instance unique de l'objet Painting.
                painting = MapperHelper.GetLogicObjectReference<Painting>(paintingRow);

                // These three assignments do not depend on each other, so their order does not
                // matter.
                painting.Name = paintingRow.PNT_NOM.ToTrim();
                painting.Id = paintingRow.PNT_ID.ToInt32();
                // Thickness falls back to a plain double rather than a nullable one, unlike the
                // scrap measures.
                painting.Thickness = paintingRow.PNT_THK.ToDouble();
            }

            // Si paintingRow == null la fonction retournera null.
            return painting;
        }

        #endregion Painting

        #region Scrap

        /// <summary>
        /// Permet de retourner un objet <see cref="Scrap"/> depuis un objet <see cref="Scrap_Row"/>.
        /// </summary>
        /// <returns>La donnée de type <see cref="Scrap"/> de la classe métier.
        ///     <para>Column <see cref="Scrap_Row.SCP_ID"/>         map sur <see cref="Scrap.Id"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_PRE"/>        map sur <see cref="Scrap.Prefix"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_CAT"/>        map sur <see cref="Scrap.Category"/></para>
        ///     <para>Column <see cref="Scrap_Row.CPY_ID"/>         map sur <see cref="Scrap.CompanyId"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_B2"/>         map sur <see cref="Scrap.B2"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_H1"/>         map sur <see cref="Scrap.H1"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_H2"/>         map sur <see cref="Scrap.H2"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_A2"/>         map sur <see cref="Scrap.A2"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_E2"/>         map sur <see cref="Scrap.E2"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_B1"/>         map sur <see cref="Scrap.B1"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_A1"/>         map sur <see cref="Scrap.A1"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_E1"/>         map sur <see cref="Scrap.E1"/></para>
        ///     <para>Column <see cref="Scrap_Row.SCP_LEN"/>        map sur <see cref="Scrap.ScrapLength"/></para>
        /// </returns>
        internal static Scrap ScrapRowToScrap(Scrap_Row scrapRow)
        {
            // The result stays null when no row is given.
            Scrap scrap = null;

            if (scrapRow != null)
            {
                // Retourne une instance unique de l'objet Scrap.
                scrap = MapperHelper.GetLogicObjectReference<Scrap>(scrapRow);

                // Prefix may stay null when the column holds no value.
                scrap.Prefix = scrapRow.SCP_PRE.ToTrimNullable();
                // Every scrap dimension is nullable. A measure that does not apply to the offcut
                // stays null instead of reading as zero.
                scrap.E2 = scrapRow.SCP_E2.ToDoubleNullable();
                scrap.A2 = scrapRow.SCP_A2.ToDoubleNullable();
                scrap.H1 = scrapRow.SCP_H1.ToDoubleNullable();
                scrap.H2 = scrapRow.SCP_H2.ToDoubleNullable();
                scrap.Id = scrapRow.SCP_ID.ToInt32();
                // Scrap reuses the profile category enum, and an unrecognised value falls back to
                // Unknow.
                scrap.Category = scrapRow.SCP_CAT.ToEnumType<Core.Base.Enums.Profile_Category>(Core.Base.Enums.Profile_Category.Unknow);
                // Id and CompanyId use the non-nullable conversion, so a missing value becomes the
                // int default, not null.
                scrap.CompanyId = scrapRow.CPY_ID.ToInt32();
                scrap.B2 = scrapRow.SCP_B2.ToDoubleNullable();
                scrap.B1 = scrapRow.SCP_B1.ToDoubleNullable();
                scrap.E1 = scrapRow.SCP_E1.ToDoubleNullable();
                scrap.A1 = scrapRow.SCP_A1.ToDoubleNullable();
                scrap.ScrapLength = scrapRow.SCP_LEN.ToDoubleNullable();
            }

            // Si scrapRow == null la fonction retournera null.
            return scrap;
        }

        /// <summary>
        /// Permet de retourner une liste d'objets <see cref="Scrap"/> depuis une table d'objets <see cref="Scrap_Table"/>.
        /// </summary>
        /// <remarks>
        /// Utilise la fonction <see cref="ProfileMapper.ScrapRowToScrap"/>.
        /// </remarks>
        /// <returns>La donnée de type liste d'objets <see cref="Scrap"/> de la classe métier.</returns>
        internal static List<Scrap> ScrapTableToScrapsList(Scrap_Table scrapTable)
        {
            // A missing table gives null, while an empty table gives an empty list.
            List<Scrap> MyList = null;

            if (scrapTable != null)
            {
                MyList = new List<Scrap>();

                if (scrapTable.Count > 0)
                {
                    foreach (Scrap_Row cRow in scrapTable)
                    {
                        // List order follows the table, and each entry is the helper-provided
                        // instance for its row.
                        MyList.Add(ScrapRowToScrap(cRow));
                    }
                }
            }

            return MyList;
        }

        #endregion Scrap

        #region PlateScrap

        /// <summary>
        /// Permet de retourner un objet <see cref="PlateScrap"/> depuis un objet <see cref="PlateScrap_Row"/>.
        /// </summary>
        /// <returns>La donnée de type <see cref="PlateScrap"/> de la classe métier.
        ///     <para>Column <see cref="PlateScrap_Row.PSC_ID"/>         map sur <see cref="PlateScrap.Id"/></para>
        ///     <para>Column <see cref="PlateScrap_Row.CPY_ID"/>         map sur <see cref="PlateScrap.CompanyId"/></para>
        ///     <para>Column <see cref="PlateScrap_Row.PSC_THK"/>        map sur <see cref="PlateScrap.Thickness"/></para>
        ///     <para>Column <see cref="PlateScrap_Row.PSC_LEN"/>        map sur <see cref="PlateScrap.ScrapLength"/></para>
        ///     <para>Column <see cref="PlateScrap_Row.PSC_WDT"/>        map sur <see cref="PlateScrap.ScrapWidth"/></para>
        /// </returns>
        internal static PlateScrap PlateScrapRowToPlateScrap(PlateScrap_Row plateScrapRow)
        {
            // The result stays null when no row is given.
            PlateScrap plateScrap = null;

            if (plateScrapRow != null)
            {
                // Crée une nouvelle instance de l'objet PlateScrap.
                plateScrap = new PlateScrap();

                // Thickness, length and width are nullable, so a missing measure stays null rather
                // than zero.
                plateScrap.Thickness = plateScrapRow.PSC_THK.ToDoubleNullable();
                // Id and CompanyId fall back to the int default when the column is empty.
                plateScrap.Id = plateScrapRow.PSC_ID.ToInt32();
                plateScrap.CompanyId = plateScrapRow.CPY_ID.ToInt32();
                plateScrap.ScrapLength = plateScrapRow.PSC_LEN.ToDoubleNullable();
                plateScrap.ScrapWidth = plateScrapRow.PSC_WDT.ToDoubleNullable();
            }

            // Si plateScrapRow == null la fonction retournera null.
            return plateScrap;
        }

        /// <summary>
        /// Permet de retourner une liste d'objets <see cref="PlateScrap"/> depuis une table d'objets <see cref="PlateScrap_Table"/>.
        /// </summary>
        /// <remarks>
        /// Utilise la fonction <see cref="ProfileMapper.PlateScrapRowToPlateScrap"/>.
        /// </remarks>
        /// <returns>La donnée de type liste d'objets <see cref="PlateScrap"/> de la classe métier.</returns>
        internal static List<PlateScrap> PlateScrapTableToPlateScrapsList(PlateScrap_Table plateScrapTable)
        {
            // A missing table gives null, while an empty table gives an empty list.
            List<PlateScrap> MyList = null;

            if (plateScrapTable != null)
            {
                MyList = new List<PlateScrap>();

                if (plateScrapTable.Count > 0)
                {
                    foreach (PlateScrap_Row cRow in plateScrapTable)
                    {
                        // Each call creates a new object, so mapping the table again never returns
                        // the instances from a previous call.
                        MyList.Add(PlateScrapRowToPlateScrap(cRow));
                    }
                }
            }

            return MyList;
        }

        #endregion PlateScrap
    }
}
