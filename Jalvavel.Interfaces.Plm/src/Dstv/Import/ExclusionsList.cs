/*
 * Builds the exclusion list for the nomenclature format selected in the import options.
 * FormatsTypesList.GetList resolves that format's id to its name, and the name is the section of
 * Nomenclature2.ini from which the Exclusion_0, Exclusion_1, … entries are read.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;

using ValvoNia.Base;
using ValvoNia.Base.Ini;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public class ExclusionsList : BindingList<Exclusions>
    {
        public ExclusionsList()
            : base()
        {

        }

        public static ExclusionsList GetList(ImportOptions options)
        {
            string value;
            IniFile iniFile;
            int i;
            ExclusionsList exclusionsList = new ExclusionsList();

            iniFile = new IniFile();

            iniFile.Open(Path.Combine(Param.sBaseFolder, "Nomenclature2.ini"), TrimValueStyle.Both);

            value = "";

            string formatNomenclature = FormatsTypesList.GetList().Find(delegate(FormatsTypes l)
            {
                return (l.IdFormatsTypes == options.NomenclatureFormat);
            }).Nom;

            i = 0;
            // Keys are read in sequence until the first missing or empty one, so a gap ends the
            // list: Exclusion_0 and Exclusion_2 give one entry.
            while (true)
            {
                value = iniFile.GetString(formatNomenclature, string.Format("Exclusion_{0}", i), "");

                if (value == "" || value == null)
                    break;

                // A leading # is dropped and the rest of the entry is still loaded.
                if (value.StartsWith("#"))
                    value = value.Substring(1);

                string[] values = value.Split(',');

                // The text before the first comma becomes Texte and the second field becomes
                // Position, so "ABC,3" gives ("ABC", 3).
                exclusionsList.Add(new Exclusions(values[0], Convert.ToInt32(values[1])));

                i++;
            }

            return exclusionsList;
        }
    }
}
