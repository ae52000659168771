using System;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;
using System.Text;
using System.Collections;

/// <summary>
/// Looks up text tokens by integer key in a table that is loaded once, in the static constructor,
/// and stored in the current AppDomain's data under a key string.
/// </summary>
internal sealed class StringTable
{
    private delegate string NameDecoder(int key);
    private static string _tableKey;
    private static NameDecoder _nameDecoder;

    static StringTable()
    {
        Assembly a = Assembly.GetExecutingAssembly();
        _nameDecoder = new NameDecoder(DecodeName);

        Stream b1 = null; 
        // The resource name comes from DecodeName(0), and the stream passes through ag.xx before
        // the table is read.
        b1 = ag.xx(a.GetManifestResourceStream(_nameDecoder(0)));
        _tableKey = new TableLoader().Load(b1);
    }

    public static string Get(int c)
    {
        // The table is fetched from AppDomain data on every call. A key that is not in the table
        // returns null, because Hashtable gives null for missing keys.
        return (string)
            ((Hashtable)AppDomain.CurrentDomain.GetData(_tableKey))[c];
    }

    /// <summary>
    /// Each character is XORed with 102 and with b, so only one value of b yields the intended
    /// resource name.
    /// </summary>
    public static string DecodeName(int b)
    {
        char[] o = "\u0015\u000c\u000c\u0012".ToCharArray();
        for (int i = o.Length - 1; i >= 0; i--)
        {
            o[i] = (char)(o[i] ^ 102 ^ b);
        }
        return new string(o);
    }

    private sealed class TableLoader
    {
        private byte[] _data = null;
        private string[] _parts = null;

        /// <summary>
        /// Emits a static method taking a Stream and returning a string. The method fills a
        /// Hashtable from that stream and registers it in AppDomain data.
        /// </summary>
        public MethodBuilder BuildReader(TypeBuilder tb)
        {
            MethodAttributes mf = MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.HideBySig;
            BindingFlags staticFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            BindingFlags instanceFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            _data = Convert.FromBase64String("d7SUuv6zCp+CqPe7R7mOofXwZb6Uq/a8SLTcif6qYaOTvOKfV76Co/myXfaAq++BYriLotW/SajcoeuBbaOCv+6/SKSTt6C5Qbm4gv6wQ7mP9dy7UJmevv6YVqKKhvqwQKGC9fy7UJKpr/a7H4SJqv6ma6vcnP6/QJ6TvPKwQ/amqv/lQ6iTkcuxV6STp/SwH6qCusSdUb+Vq/WqYKKKr/KwH56Cut+/UKzc/a7rHfjcj+itQaCFouKNQb+Rq+nld6SKvve7Zb6Uq/a8SLSituuyS7+CvKC8Ra+Cou2zH76KofC7UKiUug==");

            // The XOR key repeats every six bytes, so the byte's position modulo 6 selects the
            // mask.
            for (int i = 0; i < _data.Length; i += 1)
            {
                switch (i % 6)
                {
                    case 0: _data[i] = (byte)(_data[i] ^ 36); break;
                    case 1: _data[i] = (byte)(_data[i] ^ 205); break;
                    case 2: _data[i] = (byte)(_data[i] ^ 231); break;
                    case 3: _data[i] = (byte)(_data[i] ^ 206); break;
                    case 4: _data[i] = (byte)(_data[i] ^ 155); break;
                    case 5: _data[i] = (byte)(_data[i] ^ 222); break;
                }
            }

            Encoding e = Encoding.UTF8;
            string c = e.GetString(_data);
            // The decoded text is a semicolon-separated list. Later steps reach type and member
            // names by fixed index, so the order of entries must not change.
            _parts = c.Split(';');

            MethodBuilder mthb = tb.DefineMethod("?", mf);

            Type sourceType = Type.GetType(_parts[0]);
            MethodInfo getSource = sourceType.GetMethod(_parts[1], staticFlags, null, Type.EmptyTypes, null);
            MethodInfo getSourceText = sourceType.GetMethod(_parts[2], instanceFlags, null, Type.EmptyTypes, null);
            MethodInfo indexOf = typeof(string).GetMethod(_parts[7], instanceFlags, null, new Type[] { typeof(string), typeof(StringComparison) }, null);
            MethodInfo streamLength = typeof(Stream).GetMethod(_parts[4], instanceFlags, null, Type.EmptyTypes, null);
            ConstructorInfo readerCtor = typeof(BinaryReader).GetConstructor(instanceFlags, null, new Type[] { typeof(Stream) }, null);
            ConstructorInfo tableCtor = typeof(Hashtable).GetConstructor(instanceFlags, null, Type.EmptyTypes, null);
            MethodInfo readString = typeof(BinaryReader).GetMethod(_parts[8], instanceFlags, null, Type.EmptyTypes, null);
            MethodInfo tableAdd = typeof(Hashtable).GetMethod(_parts[9], instanceFlags, null, new Type[] { typeof(object), typeof(object) }, null);
            MethodInfo streamPosition = typeof(Stream).GetMethod(_parts[10], instanceFlags, null, Type.EmptyTypes, null);
            MethodInfo currentDomain = typeof(AppDomain).GetMethod(_parts[11], staticFlags, null, Type.EmptyTypes, null);
            MethodInfo setData = typeof(AppDomain).GetMethod(_parts[12], instanceFlags, null, new Type[] { typeof(string), typeof(object) }, null);

            mthb.SetReturnType(typeof(string));
            mthb.SetParameters(new Type[] { typeof(Stream) });
            mthb.DefineParameter(1, ParameterAttributes.None, "a");

            ILGenerator il = mthb.GetILGenerator();
            il.DeclareLocal(typeof(int));
            il.DeclareLocal(sourceType);
            il.DeclareLocal(typeof(long));
            il.DeclareLocal(typeof(BinaryReader));
            il.DeclareLocal(typeof(Hashtable));
            il.DeclareLocal(typeof(string));
            il.DeclareLocal(typeof(string));

            Label l5 = il.DefineLabel();
            Label clearKey = il.DefineLabel();
            Label l7 = il.DefineLabel();
            Label l12 = il.DefineLabel();
            Label l13 = il.DefineLabel();

            // Local 0 holds the key mask that is combined with each entry's table key.
            int p = int.Parse(_parts[13]);
            il.Emit(OpCodes.Ldc_I4, p);
            il.Emit(OpCodes.Stloc_0);

            il.Emit(OpCodes.Call, getSource);
            il.Emit(OpCodes.Stloc_1);
            il.Emit(OpCodes.Ldloc_1);
            // If the source object is null, all the text checks are skipped and the mask keeps its
            // parsed value.
            il.Emit(OpCodes.Brfalse_S, l5);
            il.Emit(OpCodes.Ldloc_1);
            il.Emit(OpCodes.Callvirt, getSourceText);

            il.Emit(OpCodes.Stloc_S, (byte)6);

            il.Emit(OpCodes.Ldloc_S, (byte)6);
            il.Emit(OpCodes.Ldstr, _parts[14]);
            // The constant 5 is passed as the StringComparison argument to IndexOf.
            il.Emit(OpCodes.Ldc_I4_5);
            il.Emit(OpCodes.Callvirt, indexOf);
            il.Emit(OpCodes.Ldc_I4_M1);
            // If any of the four texts is found, control goes to clearKey, which sets the mask to
            // zero. That changes every computed key, so later lookups by the expected numbers
            // miss.
            il.Emit(OpCodes.Bne_Un_S, clearKey);

            il.Emit(OpCodes.Ldloc_S, (byte)6);
            il.Emit(OpCodes.Ldstr, _parts[15]);
            il.Emit(OpCodes.Ldc_I4_5);
            il.Emit(OpCodes.Callvirt, indexOf);
            il.Emit(OpCodes.Ldc_I4_M1);
            il.Emit(OpCodes.Bne_Un_S, clearKey);

            il.Emit(OpCodes.Ldloc_S, (byte)6);
            il.Emit(OpCodes.Ldstr, _parts[16]);
            il.Emit(OpCodes.Ldc_I4_5);
            il.Emit(OpCodes.Callvirt, indexOf);
            il.Emit(OpCodes.Ldc_I4_M1);
            il.Emit(OpCodes.Bne_Un_S, clearKey);

            il.Emit(OpCodes.Ldloc_S, (byte)6);
            il.Emit(OpCodes.Ldstr, _parts[17]);
            il.Emit(OpCodes.Ldc_I4_5);
            il.Emit(OpCodes.Callvirt, indexOf);
            il.Emit(OpCodes.Ldc_I4_M1);
            il.Emit(OpCodes.Beq_S, l5);
            il.MarkLabel(clearKey);
            il.Emit(OpCodes.Ldc_I4_0);
            il.Emit(OpCodes.Stloc_0);

            il.MarkLabel(l5);

            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Callvirt, streamLength);
            il.Emit(OpCodes.Stloc_2);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Newobj, readerCtor);
            il.Emit(OpCodes.Stloc_3);

            il.Emit(OpCodes.Newobj, tableCtor);
            il.Emit(OpCodes.Stloc_S, (byte)4);

            // The first string in the stream becomes both the AppDomain data key and the method's
            // return value, and it is stored in the table under -1.
            il.Emit(OpCodes.Ldloc_3);
            il.Emit(OpCodes.Callvirt, readString);
            il.Emit(OpCodes.Stloc_S, (byte)5);

            il.Emit(OpCodes.Ldloc_S, (byte)4);
            il.Emit(OpCodes.Ldc_I4_M1);
            il.Emit(OpCodes.Box, typeof(int));
            il.Emit(OpCodes.Ldloc_S, (byte)5);
            il.Emit(OpCodes.Callvirt, tableAdd);

            il.Emit(OpCodes.Ldloc_0);
            // With a zero mask the entry loop is skipped entirely, leaving only the -1 entry in
            // the table.
            il.Emit(OpCodes.Brfalse_S, l7);
            il.Emit(OpCodes.Br_S, l12);

            il.MarkLabel(l13);

            // An entry's key is its stream position before the read, plus 85, XORed with the mask.
            // For example, position 10 with mask 0 gives key 95.
            il.Emit(OpCodes.Ldloc_S, (byte)4);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Callvirt, streamPosition);
            il.Emit(OpCodes.Conv_I4);
            il.Emit(OpCodes.Ldc_I4, 85);
            il.Emit(OpCodes.Add);
            il.Emit(OpCodes.Ldloc_0);
            il.Emit(OpCodes.Xor);
            il.Emit(OpCodes.Box, typeof(int));

            il.Emit(OpCodes.Ldloc_3);
            il.Emit(OpCodes.Callvirt, readString);

            il.Emit(OpCodes.Callvirt, tableAdd);

            il.MarkLabel(l12);

            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Callvirt, streamPosition);
            il.Emit(OpCodes.Ldloc_2);
            // The loop runs while Position is below the length captured before reading, so a
            // truncated final string makes ReadString throw.
            il.Emit(OpCodes.Blt_S, l13);

            il.MarkLabel(l7);

            il.Emit(OpCodes.Call, currentDomain);
            il.Emit(OpCodes.Ldloc_S, (byte)5);
            il.Emit(OpCodes.Ldloc_S, (byte)4);
            il.Emit(OpCodes.Callvirt, setData);

            il.Emit(OpCodes.Ldloc_S, (byte)5);
            il.Emit(OpCodes.Ret);
            return mthb;
        }

        public string Load(Stream s)
        {
            Type[] types = new Type[] { typeof(AssemblyName), typeof(AssemblyBuilderAccess) };

            // Prefers the static AssemblyBuilder.DefineDynamicAssembly and falls back to the
            // AppDomain instance method where the static one is absent. Invoke passes
            // currentDomain, which the static call ignores.
            MethodInfo meth = typeof(AssemblyBuilder).GetMethod("DefineDynamicAssembly", types);
            if (meth == null)
            {
                meth = typeof(AppDomain).GetMethod("DefineDynamicAssembly", types);
            }

            AppDomain currentDomain = AppDomain.CurrentDomain;

            AssemblyName asmName = new AssemblyName("?");

            // Run access keeps the dynamic assembly in memory only and never saves it.
            object[] p1 = new object[] { asmName, AssemblyBuilderAccess.Run };
            var new_variable = meth.Invoke(currentDomain, p1);
            AssemblyBuilder assemBuilder = (AssemblyBuilder)new_variable;
            ModuleBuilder modBuilder = assemBuilder.DefineDynamicModule("?");
            TypeBuilder tb = modBuilder.DefineType("?", TypeAttributes.NotPublic); // internal class
            BuildReader(tb);

            Type t = tb.CreateType();
            // The emitted type and method share the name "?", and the method is public static,
            // which is what this binding looks up.
            var x = t.InvokeMember("?", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new Object[] { s });
            return (string)x;
        }
    }
}
