/*
 * Describes the available nomenclature formats, each an id, a name and an extension string, and
 * loads them from the FILT_NAME section of Nomenclature.ini in Param.sBaseFolder. Keys are the ids
 * 0, 1, 2 and so on, read until the first missing or empty one, so each format's id equals both
 * its key and its index in the list. ExclusionsList looks formats up by this id to find the
 * section holding their exclusions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using ValvoNia.Base;
using ValvoNia.Base.Ini;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public class FormatsTypes
    {
        private readonly int id;
        private readonly string nom;
        readonly string extensions;

        public int IdFormatsTypes
        { get { return this.id; } }

        public string Nom
        { get { return this.nom; } }

        public string Extensions
        {get { return this.extensions; } }
        public FormatsTypes(int idFormatsTypes, string nom, string extensions)
        {
            this.id = idFormatsTypes;
            this.nom = nom;
            this.extensions = extensions;
        }
    }

    public class FormatsTypesList : List<FormatsTypes>
    {
        public FormatsTypesList()
            : base()
        {

        }

        public static FormatsTypesList GetList()
        {
            int id;
            IniFile iniFile;
            string value;
            FormatsTypesList formatsTypesList = new FormatsTypesList();

            iniFile = new IniFile();

            // Values are read without trimming, so spaces around the semicolon stay in the name
            // and extensions.
            iniFile.Open(Path.Combine(Param.sBaseFolder, "Nomenclature.ini"), TrimValueStyle.NONE);

            id = 0;
            value = "";

            while (true)
            {
                value = iniFile.GetString("FILT_NAME", id.ToString(), "");

                if (value == "" || value == null)
                    break;

                // The value splits at the first semicolon only: "ABC;*.x;*.y" gives name "ABC" and
                // extensions "*.x;*.y". A value without a semicolon gets empty extensions.
                if (value.Contains(";"))
                {
                    formatsTypesList.Add(new FormatsTypes(id, value.Substring(0, value.IndexOf(";")), value.Substring(value.IndexOf(";") + 1)));
                }
                else
                {
                    formatsTypesList.Add(new FormatsTypes(id, value, ""));
                }

                id++;
            }

            return formatsTypesList;
        }
    }
}
