using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.BuildPRS;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using ValvoNia.Base.Enums;
using Xunit;
using ProfilePRSItem = Jalvavel.Forms.Plm.TradCombos.ProfilePRS;

namespace Jalvavel.Forms.Plm.Tests
{
    public class BuildPRSTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A PRS format shows only the sub-element panels of its planes (the web is always there), enables only the
        // dimension fields it uses, and gives the PRS part its profile category.
        [Fact]
        public void Format_shows_its_planes_enables_its_fields_and_sets_the_category()
        {
            var form = (FormBuildPRS)FormatterServices.GetUninitializedObject(typeof(FormBuildPRS));
            form.pbPRS = new PictureBox();
            form.epAileI = new ExpandablePanel();
            form.epAileS = new ExpandablePanel();
            form.epAmeA = new ExpandablePanel();
            form.lbl1 = new LabelX();
            form.lbl2 = new LabelX();
            form.lbl3 = new LabelX();
            form.lbl4 = new LabelX();
            form.tbmPRF_PRS1 = new TexteBoxMesure();
            form.tbmPRF_PRS2 = new TexteBoxMesure();
            form.tbmPRF_PRS3 = new TexteBoxMesure();
            form.tbmPRF_PRS4 = new TexteBoxMesure();

            var parts = new DataTable();
            parts.Columns.Add("PRF_CAT", typeof(string));
            parts.Columns.Add("PCE_ANL", typeof(int));
            var mainRow = (PartView_Row)FormatterServices.GetUninitializedObject(typeof(PartView_Row));
            typeof(PartView_Row).GetField("_partRow", Private).SetValue(mainRow, new Part_Row(parts));

            var manager = (FormBuildPRSManager)FormatterServices.GetUninitializedObject(typeof(FormBuildPRSManager));
            Type type = typeof(FormBuildPRSManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormBuildPRSManager).GetField("m_MainRow", Private).SetValue(manager, mainRow);
            typeof(FormBuildPRSManager).GetField("m_CurrentProfilPRS", Private).SetValue(manager, new ProfilePRSItem
            {
                ImagePRS = new Bitmap(40, 20),
                ProfileCategory = Profile_Category.I,
                PartsOfPRS = new[] { PartsOfPRS.Web, PartsOfPRS.TopFlange, PartsOfPRS.BottomFlange },
                ChampsPRS = new[] { ChampsPRS.val1, ChampsPRS.val3 },
            });

            typeof(FormBuildPRSManager).GetMethod("RefreshTbPRS_Perso", Private).Invoke(manager, null);

            Assert.True(form.epAileS.Visible);
            Assert.True(form.epAileI.Visible);
            Assert.False(form.epAmeA.Visible);
            Assert.True(form.tbmPRF_PRS1.Enabled);
            Assert.False(form.tbmPRF_PRS2.Enabled);
            Assert.True(form.tbmPRF_PRS3.Enabled);
            Assert.False(form.tbmPRF_PRS4.Enabled);
            Assert.False(form.lbl2.Enabled);
            // The format's picture is fitted into 200 x 200, keeping its proportions.
            Assert.Equal(new Size(200, 100), form.pbPRS.Image.Size);
            Assert.Equal("I", mainRow.PRF_CAT);
        }
    }
}
