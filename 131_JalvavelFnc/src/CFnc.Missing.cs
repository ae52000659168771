using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The routines of CFnc whose bodies did not come with the commit: reading the file and
    /// converting it to CCam and Cam3D; its writing, written from its records' own Write.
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

        public bool IsValid => throw new NotSupportedException("CFnc.IsValid: its body did not come with the commit");

        public bool IsLoaded => throw new NotSupportedException("CFnc.IsLoaded: its body did not come with the commit");

        public bool Read()
        {
            throw new NotSupportedException("CFnc.Read: its body did not come with the commit");
        }

        public void CloseFile()
        {
            throw new NotSupportedException("CFnc.CloseFile: its body did not come with the commit");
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
