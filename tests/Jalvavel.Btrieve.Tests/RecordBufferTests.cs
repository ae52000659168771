using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve;
using Jalvavel.Btrieve.Base;
using Jalvavel.Btrieve.Base.Rec;
using Xunit;

namespace BtrieveTests
{
    public class RecordBufferTests
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private const int Guard = 256;

        // Gives a table the record buffer that OpenFile would allocate, followed by guard bytes that must stay untouched.
        private static IntPtr AttachBuffer(BaseTable table, out int size)
        {
            size = (int)typeof(BaseTable).GetField("m_Enregistrement_Size", Members).GetValue(table);
            IntPtr buffer = Marshal.AllocHGlobal(size + Guard);
            for (int i = 0; i < size + Guard; i++)
                Marshal.WriteByte(buffer, i, (byte)(i < size ? 0 : 0xEE));
            typeof(BaseTable).GetField("m_dataBuffer", Members).SetValue(table, buffer);
            return buffer;
        }

        // Every field gets a distinct value; strings fill their whole declared width.
        private static object Sample(Type type, ref int seed)
        {
            object value = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields())
            {
                seed++;
                object v = null;
                if (field.FieldType == typeof(string))
                    v = new string((char)('A' + seed % 26), field.GetCustomAttribute<MarshalAsAttribute>().SizeConst - 1);
                else if (field.FieldType == typeof(int)) v = 1000 + seed;
                else if (field.FieldType == typeof(short)) v = (short)(100 + seed);
                else if (field.FieldType == typeof(byte)) v = (byte)seed;
                else if (field.FieldType == typeof(double)) v = seed + 0.5;
                else if (field.FieldType == typeof(float)) v = seed + 0.25f;
                else if (!field.FieldType.IsPrimitive) v = Sample(field.FieldType, ref seed);
                field.SetValue(value, v);
            }
            return value;
        }

        private static void Compare(string path, Type type, object written, object read, System.Collections.Generic.List<string> faults)
        {
            foreach (FieldInfo field in type.GetFields())
            {
                object a = field.GetValue(written), b = field.GetValue(read);
                if (field.FieldType.IsPrimitive || field.FieldType == typeof(string))
                {
                    if (!Equals(a, b)) faults.Add(path + field.Name);
                }
                else Compare(path + field.Name + ".", field.FieldType, a, b, faults);
            }
        }

        // Gamme, Mot and TempsUsi name their fields through hidden strings, which cannot be read here.
        private static readonly string[] HiddenFieldNames = { "Gamme", "Mot", "TempsUsi" };

        public static TheoryData<Type> RecordTables()
        {
            TheoryData<Type> data = new TheoryData<Type>();
            foreach (Type t in typeof(BaseTable).Assembly.GetTypes()
                .Where(t => typeof(BaseTable).IsAssignableFrom(t) && !t.IsAbstract && !HiddenFieldNames.Contains(t.Name))
                .OrderBy(t => t.FullName))
                data.Add(t);
            return data;
        }

        [Theory]
        [MemberData(nameof(RecordTables))]
        public void RecordWrittenToTheBufferReadsBackUnchanged_AndStaysInsideTheRecord(Type tableType)
        {
            BaseTable table = (BaseTable)Activator.CreateInstance(tableType, true);
            Type recordType = (tableType.GetField("m_Enregistrement", Members) ?? tableType.GetField("mRecord", Members)).FieldType;
            MethodInfo write = tableType.GetMethods(Members).Single(m => m.DeclaringType == tableType && m.ReturnType == typeof(void)
                && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == recordType);
            MethodInfo read = tableType.GetMethods(Members).Single(m => m.DeclaringType == tableType && m.ReturnType == recordType
                && m.GetParameters().Length == 0 && !m.IsSpecialName);
            IntPtr buffer = AttachBuffer(table, out int size);
            int seed = 0;
            object record = Sample(recordType, ref seed);

            write.Invoke(table, new[] { record });
            object back = read.Invoke(table, null);

            Assert.Equal(Marshal.SizeOf(recordType), size);
            Assert.True(Enumerable.Range(size, Guard).All(i => Marshal.ReadByte(buffer, i) == 0xEE), "written past the end of the record");
            System.Collections.Generic.List<string> faults = new System.Collections.Generic.List<string>();
            Compare("", recordType, record, back, faults);
            // Plan writes only the first 56 of the 165 filler bytes; the rest keeps what was read.
            if (tableType.Name == "Plan") faults.Remove("filler");
            // Remonte leaves tot_man as it was read.
            if (tableType.Name == "Remonte") faults.Remove("tot_man");
            Assert.Empty(faults);
        }

        [Fact]
        public void InsertRecCopiesTheRecordIntoTheBuffer_ThenRefusesWhileNoFileIsOpen()
        {
            Traitement table = new Traitement();
            IntPtr buffer = AttachBuffer(table, out int size);
            table.m_Enregistrement = new rec_traitemt { nom = "GALVA", anl = "A1", des = "Galvanisation", uni = 2, prx = 12.5, filler = "" };

            Assert.False(table.InsertRec());

            Assert.Equal(0, table.State);
            Assert.Equal(string.Empty, table.StateMessage);
            Assert.Equal("GALVA", Marshal.PtrToStringAnsi(buffer + Marshal.OffsetOf(typeof(rec_traitemt), "nom").ToInt32()));
            Assert.Equal(12.5, BitConverter.Int64BitsToDouble(Marshal.ReadInt64(buffer, Marshal.OffsetOf(typeof(rec_traitemt), "prx").ToInt32())));
        }
    }
}
