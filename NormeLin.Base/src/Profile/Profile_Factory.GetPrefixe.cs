using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using VelviLor;
using Jalvavel.Logic.Objects;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Single;
using Jalvavel.Processes;
using ZalneBex.Enums;

namespace NormeLin.Base.Profile
{
    using Param = ValvoNia.Base.Param;
	public static partial class Profile_Factory
	{
		#region Méthodes "publiques"

        /// <summary>
        /// Sépare un nom et le suffixe si il en contient un.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="prefix"></param>
        /// <param name="suffixe"></param>
        /// <returns></returns>
        public static bool GetPrefixe(string name, out string prefix, out string suffixe)
		{
			int n;
			prefix = null;
			suffixe = null;

			// The split falls at the first digit. "HEA200" gives prefix "HEA" and suffix "200". A
			// name with no digit returns false and both outputs stay null.
			if( (n = name.IndexOfAny( "0123456789".ToCharArray() ) ) == -1)
				return false;
			suffixe = name.Substring( n );
			prefix = name.Substring( 0, n );
			// A name that starts with a digit gets a suffix but an empty prefix, and the method
			// returns false.
			return !string.IsNullOrEmpty( prefix );
}

        /// <summary>
        /// Si le profil n'a pas pu être déterminé, on le crèe en fonction des dimensions de la forme
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="drProfil"></param>
        /// <param name="cam"></param>
        /// <param name="idProfil"></param>
        /// <returns></returns>
        public static bool CreateProfileTubeRotationIfNecessary(string prefix, DbDataReader drProfil, CCam cam, out int idProfil)
        {
            Profile_Category category;
            Unite unit;
            string template;
            string userData;
            idProfil = -1;
            if (GetInfosProfileAuto(drProfil, out var finitionId2, out template, out category, out unit))
            {
                string name = prefix;
                // The template lists the name tokens separated by '*'. "h", "p", "t" and "g" map
                // to shape H, B, A and R, each joined by "x". An unknown token adds nothing, yet
                // still gets a leading "x" when it is not first.
                string[] array = template.Split('*');
                for (int i = 0; i < array.Length; i++)
                {
                    if (i > 0)
                    {
                        name += "x";
                    }
                    string text = array[i];
                    if (text == "h")
                    {
                        if (unit == Unite.Mm)
                        {
                            name += cam.Shape.H;
                        }
                        else
                        {
                            // Imperial mode converts the shape height with SetPiedPouce at 2 and
                            // formats it with three decimals in Variables.Culture, so the
                            // separator follows that culture rather than the thread culture.
                            name += string.Format(Variables.Culture.NumberFormat, "{0:F3}", ConversionFunctions.SetPiedPouce(cam.Shape.H, 2, Param.UnitRnd));
                        }
                    }
                    else if (text == "p")
                    {
                        if (unit == Unite.Mm)
                        {
                            name += cam.Shape.B;
                        }
                        else
                        {
                            name += string.Format(Variables.Culture.NumberFormat, "{0:F3}", ConversionFunctions.SetPiedPouce(cam.Shape.B, 2, Param.UnitRnd));
                        }
                    }
                    else if (text == "t")
                    {
                        if (unit == Unite.Mm)
                        {
                            name += cam.Shape.A;
                        }
                        else
                        {
                            name += string.Format(Variables.Culture.NumberFormat, "{0:F3}", ConversionFunctions.SetPiedPouce(cam.Shape.A, 2, Param.UnitRnd));
                        }
                    }
                    else if (text == "g")
                    {
                        if (unit == Unite.Mm)
                        {
                            name += cam.Shape.R;
                        }
                        else
                        {
                            // The "g" token (radius R) converts at 3 where the other tokens use 2.
                            name += string.Format(Variables.Culture.NumberFormat, "{0:F3}", ConversionFunctions.SetPiedPouce(cam.Shape.R, 3, Param.UnitRnd));
                        }
                    }
                    // A trailing inch mark left by the converted value is dropped after each
                    // token, so the name never ends with '"' before the next "x" or before the
                    // lookup.
                    if (name.Last() == '"')
                    {
                        name = name.Remove(name.Length - 1);
                    }
                }
                userData = string.Empty;
                // The built name is passed in and written back through the out parameter, so it
                // may change. Success depends only on idProfil being positive, never on the
                // returned name.
                CreeProfileAutoSiNecessaire(name, true, out name, out userData, out idProfil);
                if (idProfil > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Si le profil n'a pas pu être déterminé, on le crèe en fonction des dimensions de la forme
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="drProfil"></param>
        /// <param name="cam"></param>
        /// <param name="idProfil"></param>
        /// <returns></returns>
        public static bool CreateProfileFlatStdRotationIfNecessary(string prefix, DbDataReader drProfil, CCam cam, out int idProfil)
        {
            idProfil = -1;
            if (GetInfosProfileAuto(drProfil, out var finitionId2, out var template, out var category, out var unit))
            {
                string name = prefix;
                string[] array = template.Split('*');
                for (int i = 0; i < array.Length; i++)
                {
                    if (i > 0)
                    {
                        name += "x";
                    }
                    string text = array[i];
                    if (text == "h")
                    {
                        // This variant chooses the unit from cam.Shape.Unit rather than from the
                        // unit returned by GetInfosProfileAuto. It also appends the converted
                        // value without culture formatting and does not strip a trailing inch
                        // mark.
                        if (cam.Shape.Unit != Unite.Mm)
                        {
                            name += ConversionFunctions.SetPiedPouce(cam.Shape.H, 3, Param.UnitRnd);
                        }
                        else
                        {
                            name += cam.Shape.H;
                        }
                    }
                    else if (text == "t")
                    {
                        if (cam.Shape.Unit != Unite.Mm)
                        {
                            name += ConversionFunctions.SetPiedPouce(cam.Shape.A, 3, Param.UnitRnd);
                        }
                        else
                        {
                            name += cam.Shape.A;
                        }
                    }
                }
                string name2 = string.Empty;
                CreeProfileAutoSiNecessaire(name, true, out name, out name2, out idProfil);
                if (idProfil > 0)
                {                   
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Recherche le nom du profil auto correspondant au prefix d'un nom de profil
        /// </summary>
        /// <param name="prfNam"></param>
        /// <returns></returns>
        public static string GetProfileAutoNam(string prfNam)
        {
            string text = string.Empty;
            string prefix;
            string suffixe;
            // The return value is ignored. Only a non-empty prefix triggers the lookup, and the
            // first row of the LIKE "prefix%" match wins.
            GetPrefixe(prfNam.Trim(), out prefix, out suffixe);
            if (!string.IsNullOrEmpty(prefix))
            {
                DbDataReader profileAutoDataReader = GetProfileAutoDataReader(prefix + "%");
                if (profileAutoDataReader.Read())
                {
                    text = profileAutoDataReader["PRF_NAM"].ToString().Trim();
                }
                if (profileAutoDataReader != null)
                {
                    profileAutoDataReader.Close();
                    profileAutoDataReader.Dispose();
                }
            }
            return text;
        }

        /// <summary>
        /// renvoie le nom du champ de description
        /// </summary>
        /// <param name="dim"></param>
        /// <returns></returns>
        public static string GetFieldNameForDim(ProfileDim dim)
		{
			// Each dimension maps to its PRF_ column. A value outside this list throws
			// ArgumentOutOfRangeException.
			return dim switch
			{
				ProfileDim.D => "PRF_D", 
				ProfileDim.A => "PRF_A", 
				ProfileDim.B => "PRF_B", 
				ProfileDim.C => "PRF_C", 
				ProfileDim.H1 => "PRF_H1", 
				ProfileDim.H2 => "PRF_H2", 
				ProfileDim.H3 => "PRF_H3", 
				ProfileDim.H4 => "PRF_H4", 
				ProfileDim.H5 => "PRF_H5", 
				ProfileDim.H6 => "PRF_H6", 
				ProfileDim.W1 => "PRF_W1", 
				ProfileDim.W2 => "PRF_W2", 
				ProfileDim.W3 => "PRF_W3", 
				ProfileDim.W4 => "PRF_W4", 
				ProfileDim.W5 => "PRF_W5", 
				ProfileDim.W6 => "PRF_W6", 
				ProfileDim.W7 => "PRF_W7", 
				ProfileDim.W8 => "PRF_W8", 
				ProfileDim.W9 => "PRF_W9", 
				ProfileDim.R => "PRF_R", 
				// This version's dimensions, each with its column of Profile_Table.
				ProfileDim.H => "PRF_H", ProfileDim.A1 => "PRF_A1", ProfileDim.E => "PRF_E", ProfileDim.B1 => "PRF_B1",
				ProfileDim.C1 => "PRF_C1", ProfileDim.E1 => "PRF_E1", ProfileDim.R1 => "PRF_R1", ProfileDim.R2 => "PRF_R2",
				ProfileDim.EX => "PRF_EX", ProfileDim.EY => "PRF_EY", ProfileDim.TR => "PRF_TR", ProfileDim.TR1 => "PRF_TR1",
				ProfileDim.PRC => "PRF_PRC", ProfileDim.PRC1 => "PRF_PRC1", ProfileDim.GEO => "PRF_GEO", ProfileDim.IMG => "PRF_IMG",
				_ => throw new ArgumentOutOfRangeException("dim"), 
			};
		}

		/// <summary>
		/// Extrait le prefix d'un nom de profil auto
		/// </summary>
		/// <param name="id"></param>
		/// <param name="profileTable"></param>
		/// <returns></returns>
		public static string GetProfileAutoPrefix(int id, Profile_Table profileTable = null)
		{
			if (profileTable == null && id > 0)
			{
				profileTable = GetById(id);
			}
			if (profileTable != null)
			{
				Profile_Row profile_Row = profileTable.FindPrimaryKey(id);
				if (profile_Row != null)
				{
					// Only names containing "_A" count as auto profiles. Every "_A" is removed, so
					// "IPE_A" gives "IPE". A row whose name lacks "_A" throws instead of returning
					// empty.
					if (profile_Row.PRF_NAM.ToString().Contains("_A"))
					{
						return profile_Row.PRF_NAM.ToString().Replace("_A", "");
					}
					throw new ArgumentException("Le profil envoyé en argument n'est pas un profil ae série avec une adresse auto.");
				}
			}
			// Empty is returned when no table could be loaded (id <= 0 with no table given) or
			// when the id is not found in it.
			return string.Empty;
		}

        public static void UpdateProfileId(int idRow, int newId)
        {
            // All three reference tables are repointed from idRow to newId. Each update runs as a
            // separate command, so a failure partway leaves the earlier tables already changed.
            foreach (string item in new string[3] { "BEM_REF", "LIE_REF", "UST_REF" })
            {
                string cmdText = "UPDATE " + item + ' ' + Environment.NewLine;
                cmdText = cmdText + "SET PRF_ID = " + newId + Environment.NewLine;
                cmdText = cmdText + "WHERE PRF_ID = " + idRow + Environment.NewLine;
                ConnexionManager.PlmMain.GetCommand(cmdText).ExecuteNonQuery();
            }
        }

        #endregion
        #region méthodes "privées"

        /// <summary>
        /// Recherche et applique le multiple supérieur si ne dépasse pas le seuil
        /// </summary>
        /// <param name="lenght"></param>
        /// <param name="multiple"></param>
        /// <param name="seuil"></param>
        /// <param name="limits"></param>
        /// <returns></returns>
        private static double CalculNewLenghtMultipleApplied(double lenght, double multiple, int seuil, double[] limits)
        {
            // The length is rounded up to a tabulated multiple only when it is positive and its
            // count of multiples stays within seuil. Example: lenght 1450, multiple 500, seuil 5
            // gives a truncated count of 2, which is under the threshold. The count then rounds to
            // 3, so the result is limits[2] * 500. A rounded count of 0 uses limits[0]; one beyond
            // the array length would index outside limits.
            if (lenght > 0.0 && (int)(lenght / multiple) <= seuil)
            {
                return limits[System.Math.Max(1, (int)ValvoNia.Base.Tools.Math.Round(lenght / multiple, 0, false)) - 1] * multiple;
            }
            return lenght;
        }

        /// <summary>
        /// A t-on uin profile dans la base de données
        /// </summary>
        /// <param name="template"></param>
        /// <param name="id"></param>
        /// <param name="cnx"></param>
        /// <returns></returns>
        private static bool IsProfileInBase(string template, int id, ConnectionFlavorBase cnx = null)
        {
            if (cnx == null)
            {
                cnx = ConnexionManager.Default;
            }
            bool result = false;
            try
            {
                // Single quotes are doubled so the template stays inside its SQL literal. The
                // template itself is used as a LIKE pattern, and excluding id prevents a profile
                // from matching itself.
                string safeTemplate = (template ?? string.Empty).Replace("'", "''");
                DbDataReader reader = cnx.GetReader("SELECT PRF_NAM FROM PRF_REF WHERE PRF_NAM like '" + safeTemplate + "' AND PRF_ID != " + id);
                result = reader.Read();
                reader.Close();
                reader.Dispose();
                return result;
            }
            catch
            {
                // Any query failure reports the profile as present, so callers treat the name as
                // taken rather than creating a duplicate.
                return true;
            }
        }
        #endregion
    }
}
