using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The routines of CFnc whose bodies did not come with the commit: converting it to CCam and Cam3D; its reading
    /// and writing, written from its records' own Read and Write.
    /// </summary>
    public partial class CFnc
    {
        /// <summary>
        /// The text of the file: its materials, profiles, parts and bars in that order (FncEntitee's), each record as
        /// its own Write gives it.
        /// </summary>
        public string FileContent
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var material in this.Materials)
                    material.Write(sb);
                foreach (var profile in this.Profiles)
                    profile.Write(sb);
                foreach (var part in this.Parts)
                    part.Write(sb);
                foreach (var bar in this.Bars)
                    bar.Write(sb);
                return sb.ToString();
            }
        }

        /// <summary>The file being read: open from Read to CloseFile.</summary>
        private FlexiStreamReader _reader;

        public bool IsLoaded => _reader != null;

        /// <summary>A file that is open, or one that can be read: its path names a file.</summary>
        public bool IsValid => IsLoaded || (!string.IsNullOrEmpty(_filePath) && File.Exists(_filePath));

        /// <summary>The first keywords of the groups that a bar head writes after the blank line that closes its first lines.</summary>
        private static readonly string[] BarHeadGroups = { "MR ", "MKECC", "CL", "AR", "NLOT ", "TLOT ", "PACK ", "BCK " };

        /// <summary>
        /// Reads the file as FileContent writes it: materials ($MAT) and profiles first, then each part after its "*" line
        /// and each bar after its "$$$$" line. Each line goes to the record or block whose Write marks it so, in the part's
        /// list of that kind and, in file order, in its Liste_PartBlock. Returns false when there is no file to read.
        /// </summary>
        public bool Read()
        {
            if (!IsValid)
                return false;
            CloseFile();
            _reader = new FlexiStreamReader(_filePath);
            var lines = new List<string>();
            string line;
            while ((line = _reader.ReadLine()) != null)
                lines.Add(line);

            Materials.Clear();
            Profiles.Clear();
            Parts.Clear();
            Bars.Clear();
            int i = 0;
            for (; i < lines.Count && lines[i] != "*" && lines[i] != "$$$$"; i++)
            {
                if (lines[i].StartsWith("$MAT"))
                {
                    var material = new MatEntity();
                    material.Read(lines[i]);
                    Materials.Add(material);
                }
                else if (lines[i].Trim().Length > 0)
                {
                    var profile = new PrfEntity();
                    profile.Read(lines[i]);
                    Profiles.Add(profile);
                }
            }
            while (i < lines.Count)
            {
                int start = ++i;
                while (i < lines.Count && lines[i] != "*" && lines[i] != "$$$$")
                    i++;
                if (lines[start - 1] == "*")
                    ReadPart(lines.GetRange(start, i - start));
                else
                    ReadBar(lines.GetRange(start, i - start));
            }
            return true;
        }

        /// <summary>
        /// A part as PartEntity.Write gives it: its head only before an origin ("#;"), then its blocks; "/" and "**" open
        /// and close a group, "MAC FGPP01*" lines wrap a through hole, and an origin's or an Mhta's values come on its next line.
        /// </summary>
        private void ReadPart(List<string> lines)
        {
            var part = new PartEntity();
            Parts.Add(part);
            int head = Math.Max(lines.FindIndex(l => l.StartsWith("#;")), 0);
            for (int i = 0; i < head; i++)
                part.Head.Read(lines[i]);

            IPartBlock pending = null;
            int group = 0, groups = 0;
            bool through = false;
            foreach (var line in lines.GetRange(head, lines.Count - head))
            {
                if (line.Trim().Length == 0)
                    continue;
                if (pending != null)
                {
                    pending.Read(line);
                    pending = null;
                }
                else if (line == "/")
                    group = ++groups;
                else if (line == "**")
                    group = 0;
                else if (line == "MAC FGPP01*")
                    through = !through;
                else if (line.StartsWith("#;"))
                    pending = AddBlock(part, part.Liste_Origin, new OrgBlock(), line, group);
                else if (line.StartsWith(" AH="))
                    AddBlock(part, part.Liste_Comm, new CommBlock(), line, group);
                else if (line.StartsWith("MISC"))
                    AddBlock(part, null, new MiscBlock(), line, group);
                else if (line.StartsWith("SMAC"))
                {
                    var type = Enum.GetNames(typeof(FncMacroType)).FirstOrDefault(t => line.StartsWith("SMAC" + t.ToUpperInvariant()));
                    var cope = new CopeBlock { Type = type == null ? FncMacroType.Cope : (FncMacroType)Enum.Parse(typeof(FncMacroType), type) };
                    var list = cope.Type == FncMacroType.Notch ? part.Liste_Notch : cope.Type == FncMacroType.Mill ? part.Liste_Mill_Macro
                        : cope.Type == FncMacroType.SpMacro ? part.Liste_Sp_Macro : cope.Type == FncMacroType.Fold ? part.Liste_MacroFold : part.Liste_Macro;
                    AddBlock(part, list, cope, "SMAC" + line.Substring(4 + (type ?? "").Length), group);
                }
                else if (line.Trim() == "MHTA")
                    pending = AddBlock(part, part.Liste_Mhta, new MhtaBlock(), line, group);
                else if (line.StartsWith("TRU"))
                    AddBlock(part, part.Liste_Slot, new SlotBlock(), line, group);
                else if (line.StartsWith("SA ") || line.StartsWith("CO "))
                    AddBlock(part, part.Liste_LeadCut, new LeadCutBlock { Lead = line.StartsWith("SA "), Groupe = group > 0 ? group : -1 }, line, group);
                else if (line.StartsWith("MARK"))
                    AddBlock(part, part.Liste_Mark, new MarkBlock(), line, group);
                else if (line.StartsWith("X"))
                    AddBlock(part, part.Liste_Shape, new ShapeBlock(), line, group);
                else
                    AddBlock(part, part.Liste_Hole, new HoleBlock { TrouPassant = through }, line, group);
            }
        }

        private static T AddBlock<T>(PartEntity part, List<T> list, T block, string line, int group) where T : PartBlockBase, IPartBlock
        {
            block.Read(line);
            block.SetGroup(group, GroupOrderType.NotDefined);
            list?.Add(block);
            part.Liste_PartBlock.Add(block);
            return block;
        }

        /// <summary>
        /// A bar as BarEntity.Write gives it: its head's lines up to the first blank line and its later groups, then its
        /// parts; a part's offset line comes before its part line, into the same block.
        /// </summary>
        private void ReadBar(List<string> lines)
        {
            var bar = new BarEntity();
            Bars.Add(bar);
            bool head = true;
            Jalvavel.Fnc.BarBlock.PartBlock block = null;
            foreach (var line in lines)
            {
                if (line.Trim().Length == 0)
                    head = false;
                else if (head || BarHeadGroups.Any(k => line.StartsWith(k)))
                    bar.Head.Read(line);
                else
                {
                    if (block == null || block.PartName.Length > 0)
                        bar.PartCollection.Add(block = new Jalvavel.Fnc.BarBlock.PartBlock());
                    block.Read(line);
                }
            }
        }

        /// <summary>Closes the file that Read opened.</summary>
        public void CloseFile()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

        /// <summary>Writes the file to the path it was made for.</summary>
        public void Write()
        {
            WriteTo(this.FilePath);
        }

        /// <summary>Writes the file's text to fileName (Jalvavel.Processes.Plm's MinosseProgram hands the simulator its job this way).</summary>
        public void WriteTo(string fileName)
        {
            File.WriteAllText(fileName, this.FileContent);
        }

        public List<CCam> ConvertToCam()
        {
            throw new NotSupportedException("CFnc.ConvertToCam: its body did not come with the commit");
        }

        /// <summary>The conversion with the naming options of 116's FNC import (which head field names the project, drawing, assembly and part).</summary>
        public List<CCam> ConvertToCam(CamConvertOptions options)
        {
            throw new NotSupportedException("CFnc.ConvertToCam: its body did not come with the commit");
        }

        /// <summary>The file's profile of that name (its P field), or null: 116's FNC import then adds the profile from the database.</summary>
        public Jalvavel.Fnc.Entity.PrfEntity GetProfile(string name)
        {
            return this.Profiles.Find(p => p.P == name);
        }

        public ValvoNia.Cad.Cam3D.Cam3D ConvertToCam3D(object options = null)
        {
            throw new NotSupportedException("CFnc.ConvertToCam3D: its body did not come with the commit");
        }

        public ICadFile ConvertCam3D(ICam3DItem cam3D, object options = null)
        {
            throw new NotSupportedException("CFnc.ConvertCam3D: its body did not come with the commit");
        }

        public ICadFile GetFromString(string content)
        {
            throw new NotSupportedException("CFnc.GetFromString: its body did not come with the commit");
        }

        public object Clone()
        {
            throw new NotSupportedException("CFnc.Clone: its body did not come with the commit");
        }

        /// <summary>The bars of the file, beside its parts (Jalvavel.Processes.Plm's MinosseProgram, 082, renames their part marks).</summary>
        public List<Jalvavel.Fnc.Entity.BarEntity> Bars { get; } = new List<Jalvavel.Fnc.Entity.BarEntity>();

        /// <summary>The part of the project (its head's contract) with this mark, or null (Jalvavel.Processes.Plm's MinosseLogMessage, 082).</summary>
        public Jalvavel.Fnc.Entity.PartEntity GetPart(string projectName, string partName)
        {
            return this.Parts.Find(p => p.Head.Contract == projectName && p.Head.Mark == partName);
        }

        /// <summary>The part with this mark, whatever its project, or null (Jalvavel.Processes.Plm's MinosseTimeCalculator, 082, shares a part
        /// between the bars of one program by its mapped name).</summary>
        public Jalvavel.Fnc.Entity.PartEntity GetPart(string partName)
        {
            return this.Parts.Find(p => p.Head.Mark == partName);
        }

        /// <summary>The file's name tables (profile, material, bar and part names as the program knows them); one per file, so that
        /// each program maps its names on its own (Jalvavel.Processes.Plm's MinosseTimeCalculator, 082).</summary>
        public Jalvavel.Fnc.Lut.FncLut Lut { get; } = new Jalvavel.Fnc.Lut.FncLut();

        /// <summary>Whether the file already lists a profile of this name (Jalvavel.Processes.Plm's MinosseTimeCalculator, 082, adds each once).</summary>
        public bool ContainProfile(string profileName)
        {
            return this.Profiles.Exists(p => p.P == profileName);
        }

        /// <summary>Whether the file already lists a material of this name (Jalvavel.Processes.Plm's MinosseTimeCalculator, 082, adds each once).</summary>
        public bool ContainMaterial(string materialName)
        {
            return this.Materials.Exists(m => m.M == materialName);
        }

        /// <summary>The bars that hold the part (Jalvavel.Processes.Plm's MinosseLogMessage, 082); how a bar's blocks name their part is in no piece.</summary>
        public Jalvavel.Fnc.Entity.BarEntity[] FindBar(Jalvavel.Fnc.Entity.PartEntity part)
        {
            throw new NotSupportedException("CFnc.FindBar: its body did not come with the commit");
        }

        /// <summary>The profile category of a bench program of another version (NormeLin.Plm's Cam3DBenchManager compares it with PRF_CAT).</summary>
        public static string GetCamProfile(string program, string profile)
        {
            throw new NotSupportedException("CFnc.GetCamProfile: its body did not come with the commit");
        }
    }
}
