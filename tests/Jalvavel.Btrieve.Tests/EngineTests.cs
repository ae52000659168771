using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve;
using Jalvavel.Btrieve.Base;
using Jalvavel.Btrieve.Base.Cle;
using Xunit;

namespace BtrieveTests
{
    public class EngineTests
    {
        [Fact]
        public void WithoutTheEngine_ResetFails_AndAClosedTableRefusesEveryCallWithoutReachingIt()
        {
            Boulon table = new Boulon();

            Assert.False(table.Reset());
            Assert.True(table.CloseFile());
            Assert.False(table.MoveToFirstRec());
            Assert.False(table.FindRec(new cle_boulon_0 { nom = "M12", typ = "HM", dia = 12, lon = 40 }));
            Assert.False(table.DeleteRec());
            Assert.Equal(0, table.State);
            Assert.Equal(string.Empty, table.FullFilePath);
        }

        [Fact]
        public void AFolderTooLongForTheKeyBuffer_IsNotOpened()
        {
            Boulon table = new Boulon();

            Assert.False(table.OpenFile(@"C:" + new string('d', 300)));
            Assert.Equal(string.Empty, table.FullFilePath);
        }
    }

    // Reaches the protected conversions that every record and key goes through.
    public class ConversionTests : BaseTable
    {
        public ConversionTests()
        {
            SetEnregistrementSize(8);
            m_dataBuffer = Marshal.AllocHGlobal(8);
        }

        [Fact]
        public void StringsAreTrimmed_ZeroPadded_CutToTheirWidth_AndReadBackToTheFirstNul()
        {
            for (int i = 0; i < 8; i++) Marshal.WriteByte(m_dataBuffer, i, 0xFF);

            WriteFromString("  AB ", 0, 4);
            WriteFromString("CDEFGH", 4, 4);

            Assert.Equal(new byte[] { 0x41, 0x42, 0, 0, 0x43, 0x44, 0x45, 0x46 }, ReadToTabByte(0, 8));
            Assert.Equal("AB", ReadToString(0, 4));
            Assert.Equal("CDEF", ReadToString(4, 4));
        }

        [Fact]
        public void KeyPartsLandAtTheirOffsets_AndAPartThatDoesNotFitIsCutAndReported()
        {
            byte[] key = new byte[Marshal.SizeOf(typeof(cle_boulon_1))];
            int dia = Marshal.OffsetOf(typeof(cle_boulon_1), "dia").ToInt32();

            Assert.True(AddToTabByte(ref key, "HM", Marshal.OffsetOf(typeof(cle_boulon_1), "typ").ToInt32()));
            Assert.True(AddToTabByte(ref key, 12.0, dia));
            byte[] shortKey = new byte[6];
            Assert.False(AddToTabByte(ref shortKey, 7, 4));

            Assert.Equal((byte)'H', key[0]);
            Assert.Equal((byte)'M', key[1]);
            Assert.Equal(0, key[2]);
            Assert.Equal(12.0, BitConverter.ToDouble(key, dia));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 7, 0 }, shortKey);
        }
    }
}
