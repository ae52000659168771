using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Interfaces.Plm.Brararo.Entity;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    /// <summary>
    /// A Brararo text file: one record a line, its words separated by spaces, its type named by its first word (the part
    /// number line starts "CK/PAN NO", see EntityPartNumber; a chassis or position line starts with its type's name, chosen:
    /// no piece names it). Written from its caller, Import.BgwImportDoWork; no piece holds it.
    /// </summary>
    class BrararoFile
    {
        private const string PartNumberWord = "CK/PAN";

        private readonly string fileName;
        private StreamReader reader;
        private readonly BraraRo braraRo = new BraraRo();

        public BraraRo BraraRo => braraRo;

        public BrararoFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Reads every line into the file's records; the file stays open until CloseFile.
        /// </summary>
        public void Lire()
        {
            reader = new StreamReader(fileName);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                TxtEntitee type = GetEntitee(line);
                if (type == TxtEntitee.PART_NUMBER)
                    braraRo.Part_number.Read(line);
                else
                    braraRo.Read(type, line);
            }
        }

        public static TxtEntitee GetEntitee(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return TxtEntitee.UNKNOW;
            if (words[0] == PartNumberWord)
                return TxtEntitee.PART_NUMBER;
            if (words[0].Equals(TxtEntitee.CHASSIS.ToString(), StringComparison.OrdinalIgnoreCase))
                return TxtEntitee.CHASSIS;
            if (words[0].Equals(TxtEntitee.POSITION.ToString(), StringComparison.OrdinalIgnoreCase))
                return TxtEntitee.POSITION;
            return TxtEntitee.UNKNOW;
        }

        public List<CCam> ConvertToCam(ImportOptions options)
        {
            throw new NotSupportedException("The CAM pieces a Brararo part number, its chassis and its tool positions become (the profile, the notch, slot and hole blocks the options name) are shown by no piece");
        }

        public void CloseFile()
        {
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
        }
    }
}
