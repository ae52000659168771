using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;
using VelsatoOptions = Jalvavel.Interfaces.Plm.Velsato.Export.ExportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Velsato TDK writer (ExportTDK, its steps in pieces .2-.5): its main pass for one part, as the export's part loop
    // builds it, stops first at its fields' texts, read through the hidden strings (ih.ffq) before any step runs. Its
    // rotation step turns a bar by the profile's configured symmetries as the AFPS writer does (another version's
    // rotation and symmetry names joined to this tree's).
    public class VelsatoTdkWriterTests
    {
        private static readonly Type Writer = typeof(VelsatoOptions).Assembly.GetType("Jalvavel.Interfaces.Plm.Velsato.Export.ExportTDK");

        [Fact]
        public void The_main_pass_on_one_part_stops_at_the_writers_hidden_texts()
        {
            Part part = new Part("P1");
            ConstructorInfo pass = Writer.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(VelsatoOptions), typeof(string), typeof(string), typeof(BarNesting), typeof(Part) }, null);

            var stop = Assert.Throws<TargetInvocationException>(() => pass.Invoke(new object[] { new VelsatoOptions(), System.IO.Path.GetTempPath(), null, null, part }));
            Assert.Contains("ih.ffq", stop.InnerException.StackTrace);
        }

        private static List<RotationType> Rotations(SectionType section, SymmetryType symmetry)
        {
            object writer = FormatterServices.GetUninitializedObject(Writer);
            VelsatoOptions options = new VelsatoOptions();
            options.Export.Symmetries.IProfileSymmetry = symmetry;
            options.Export.Symmetries.LProfileSymmetry = symmetry;
            Writer.GetField("options", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(writer, options);
            List<RotationType> rotations = new List<RotationType>();
            Writer.GetField("rotations", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(writer, rotations);
            Profile profile = new I_Profile(300, 150, 7.1, 10.7);
            profile.Type = section;
            Writer.GetMethod("GetRotationFromControl").Invoke(writer, new object[] { profile });
            return rotations;
        }

        [Fact]
        public void The_rotation_step_turns_a_bar_by_its_profiles_symmetries()
        {
            Assert.Equal(new List<RotationType> { RotationType.RotRev }, Rotations(SectionType.IProfile, SymmetryType.SymmetryXY));
            Assert.Equal(new List<RotationType> { RotationType.RotX, RotationType.RotZ }, Rotations(SectionType.LProfile, SymmetryType.SymmetryXY));
            Assert.Equal(new List<RotationType> { RotationType.RotZ }, Rotations(SectionType.IProfile, SymmetryType.SymmetryX));
            Assert.Equal(new List<RotationType> { RotationType.RotY }, Rotations(SectionType.IProfile, SymmetryType.SymmetryY));
            Assert.Empty(Rotations(SectionType.IProfile, SymmetryType.None));
        }
    }
}
