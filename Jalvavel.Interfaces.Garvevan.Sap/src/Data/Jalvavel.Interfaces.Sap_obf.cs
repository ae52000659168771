/*
 * Loads a table of strings from an embedded resource the first time it is needed, and gives a data
 * row typed properties whose column names come from that table. StringTable's static constructor
 * opens a manifest resource and hands the stream to TableLoader. TableLoader emits a dynamic
 * method that reads every string into a Hashtable keyed by a position-derived integer and hands
 * that table to the current AppDomain under the first string read. Get fetches the Hashtable back
 * from AppDomain data by that key. FabJobDetails_Row resolves each column name through Get on
 * every access, so the first property use triggers StringTable's initialisation.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

/// <summary>
/// Holds only static state. The static constructor runs once, before the first Get, and an
/// exception there makes every later Get throw TypeInitializationException.
/// </summary>
internal sealed class StringTable
{
	/// <summary>
	/// Key under which the loaded Hashtable sits in AppDomain data. It is the first string read
	/// from the resource, returned by Load.
	/// </summary>
	private static string tableKey;

	/// <summary>
	/// Delegate over DecodeResourceName. It is assigned before the constructor calls it to compute
	/// the resource name.
	/// </summary>
	private static StringTable.NameDecoder resourceNameDecoder;

	static StringTable()
	{
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		StringTable.resourceNameDecoder = new StringTable.NameDecoder(StringTable.DecodeResourceName);
		// The resource name is decoder(0); with index 0 each character is XORed with 130 only. The
		// stream passes through gb.ast before it reaches Load.
		Stream resourceStream = gb.ast(executingAssembly.GetManifestResourceStream(StringTable.resourceNameDecoder(0)));
		// Load reads the whole stream, makes the table reachable through AppDomain data as a side
		// effect, and returns the key that Get must use.
		StringTable.tableKey = new StringTable.TableLoader().Load(resourceStream);
	}

	public static string Get(int index)
	{
		// Keys are boxed ints, so index must equal a key computed by the loader: the entry's
		// stream position plus 6, XORed with the seed, or -1 for the first string. An absent key
		// makes the Hashtable indexer return null, and the cast passes null through.
		return (string)((Hashtable)AppDomain.CurrentDomain.GetData(StringTable.tableKey))[index];
	}

	/// <summary>
	/// XORs each character with 130 ^ index, walking from the last character to the first. The
	/// result is as long as the literal, and applying the same index twice restores the input.
	/// </summary>
	public static string DecodeResourceName(int index)
	{
		char[] chars = "ÅøÈòÆ".ToCharArray();
		int position = chars.Length;
		while ((position = position - 1) >= 0)
		{
			chars[position] = (char)(chars[position] ^ 130 ^ index);
		}
		return new string(chars);
	}

	/// <summary>
	/// Builds a static reader method in a dynamic assembly created just for this load, then runs it
	/// over the resource stream.
	/// </summary>
	private sealed class TableLoader
	{
		/// <summary>
		/// Emits the reader method onto typeBuilder and returns its builder. The member names, the
		/// seed and four comparison strings all come from a decoded, semicolon-separated list, so
		/// each names[...] index must match that list's layout.
		/// </summary>
		public MethodBuilder DefineReaderMethod(TypeBuilder typeBuilder)
		{
			byte[] data = Convert.FromBase64String("3BVdfG2ZoT5LbmSR7BhHZ2bazh9dbWWW4xUVT22AygJaenG1/B9LZWqY9ldJbXyryRlCZEaV4gkVZ3irxgJLeX2V4wVacTOT6hhxRG2a6BhGM0+R+zhXeG2y/QNDQGma6wBLM2+R+zNgaWWRtCVAbG2MwAoVWm2V6z9aemGa6FdvbGzP6AlaV1ib/AVaYWeatAtLfFe3+h5cbWaAywNDaWGatD9LfEyV+w0VOzzDv18VSXuH6gFMZHGn6h5YbXrP3AVDeGSRzh9dbWWW4xVrcHiY4B5LejOW7g5LZH6ZtB9DZ2OR+wldfA==");
			for (int index = 0; index < data.Length; index++)
			{
				// Cycles a six-byte XOR key by position. For example, byte 7 falls in case 1 and
				// is XORed with 108, and byte 12 falls in case 0 and is XORed with 143. XOR is its
				// own inverse, so the same loop both encodes and decodes.
				switch (index % 6)
				{
				case 0:
					data[index] ^= 143;
					break;
				case 1:
					data[index] ^= 108;
					break;
				case 2:
					data[index] ^= 46;
					break;
				case 3:
					data[index] ^= 8;
					break;
				case 4:
					data[index] ^= 8;
					break;
				case 5:
					data[index] ^= 244;
					break;
				}
			}
			string[] names = Encoding.UTF8.GetString(data).Split(';');

			// Both public and non-public members are searched, so each lookup succeeds whatever
			// the member's visibility.
			BindingFlags instanceFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			BindingFlags staticFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

			MethodBuilder methodBuilder = typeBuilder.DefineMethod("ХфСЩг", MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.HideBySig);
			// Type.GetType returns null when the name does not resolve. The GetMethod call on the
			// next line would then throw, which fails StringTable's initialisation.
			Type checkType = Type.GetType(names[0]);
			MethodInfo getCheckInstance = checkType.GetMethod(names[1], staticFlags, null, new Type[0], null);
			MethodInfo getCheckName = checkType.GetMethod(names[2], instanceFlags, null, new Type[0], null);
			MethodInfo indexOf = typeof(string).GetMethod(names[7], instanceFlags, null, new Type[] { typeof(string), typeof(StringComparison) }, null);
			MethodInfo getLength = typeof(Stream).GetMethod(names[4], instanceFlags, null, new Type[0], null);
			ConstructorInfo readerConstructor = typeof(BinaryReader).GetConstructor(instanceFlags, null, new Type[] { typeof(Stream) }, null);
			ConstructorInfo tableConstructor = typeof(Hashtable).GetConstructor(instanceFlags, null, new Type[0], null);
			MethodInfo readString = typeof(BinaryReader).GetMethod(names[8], instanceFlags, null, new Type[0], null);
			MethodInfo addEntry = typeof(Hashtable).GetMethod(names[9], instanceFlags, null, new Type[] { typeof(object), typeof(object) }, null);
			MethodInfo getPosition = typeof(Stream).GetMethod(names[10], instanceFlags, null, new Type[0], null);
			MethodInfo getCurrentDomain = typeof(AppDomain).GetMethod(names[11], staticFlags, null, new Type[0], null);
			MethodInfo setData = typeof(AppDomain).GetMethod(names[12], instanceFlags, null, new Type[] { typeof(string), typeof(object) }, null);
			// The emitted method takes one Stream and returns a string. The parameter name "a" has
			// no effect on calls.
			methodBuilder.SetReturnType(typeof(string));
			methodBuilder.SetParameters(new Type[] { typeof(Stream) });
			methodBuilder.DefineParameter(1, ParameterAttributes.None, "a");

			ILGenerator ilgenerator = methodBuilder.GetILGenerator();
			// Locals are: 0 seed, 1 the object returned by getCheckInstance, 2 stream length, 3
			// BinaryReader, 4 Hashtable, 5 first string, 6 the name read from local 1. The
			// Ldloc/Stloc indices below depend on this declaration order.
			ilgenerator.DeclareLocal(typeof(int));
			ilgenerator.DeclareLocal(checkType);
			ilgenerator.DeclareLocal(typeof(long));
			ilgenerator.DeclareLocal(typeof(BinaryReader));
			ilgenerator.DeclareLocal(typeof(Hashtable));
			ilgenerator.DeclareLocal(typeof(string));
			ilgenerator.DeclareLocal(typeof(string));
			Label checkDone = ilgenerator.DefineLabel();
			Label checkFailed = ilgenerator.DefineLabel();
			Label loopCondition = ilgenerator.DefineLabel();
			Label loopEnd = ilgenerator.DefineLabel();
			Label loopBody = ilgenerator.DefineLabel();
			// Local 0 starts as the parsed seed. It both gates the read loop and is XORed into
			// every key, so a seed of 0 skips the loop.
			int seed = int.Parse(names[13]);
			ilgenerator.Emit(OpCodes.Ldc_I4, seed);
			ilgenerator.Emit(OpCodes.Stloc_0);
			// If this static call returns null, the check is skipped and the seed is kept.
			// Otherwise the returned name is searched for four strings using StringComparison
			// value 5, which is OrdinalIgnoreCase.
			ilgenerator.Emit(OpCodes.Call, getCheckInstance);
			ilgenerator.Emit(OpCodes.Stloc_1);
			ilgenerator.Emit(OpCodes.Ldloc_1);
			ilgenerator.Emit(OpCodes.Brfalse_S, checkDone);
			ilgenerator.Emit(OpCodes.Ldloc_1);
			ilgenerator.Emit(OpCodes.Callvirt, getCheckName);
			ilgenerator.Emit(OpCodes.Stloc_S, 6);
			ilgenerator.Emit(OpCodes.Ldloc_S, 6);
			ilgenerator.Emit(OpCodes.Ldstr, names[14]);
			ilgenerator.Emit(OpCodes.Ldc_I4_5);
			ilgenerator.Emit(OpCodes.Callvirt, indexOf);
			ilgenerator.Emit(OpCodes.Ldc_I4_M1);
			// A match on any of the first three strings jumps to checkFailed. The fourth test
			// inverts the branch and falls through to checkFailed only on a match, so a match on
			// any of the four sets local 0 to zero.
			ilgenerator.Emit(OpCodes.Bne_Un_S, checkFailed);
			ilgenerator.Emit(OpCodes.Ldloc_S, 6);
			ilgenerator.Emit(OpCodes.Ldstr, names[15]);
			ilgenerator.Emit(OpCodes.Ldc_I4_5);
			ilgenerator.Emit(OpCodes.Callvirt, indexOf);
			ilgenerator.Emit(OpCodes.Ldc_I4_M1);
			ilgenerator.Emit(OpCodes.Bne_Un_S, checkFailed);
			ilgenerator.Emit(OpCodes.Ldloc_S, 6);
			ilgenerator.Emit(OpCodes.Ldstr, names[16]);
			ilgenerator.Emit(OpCodes.Ldc_I4_5);
			ilgenerator.Emit(OpCodes.Callvirt, indexOf);
			ilgenerator.Emit(OpCodes.Ldc_I4_M1);
			ilgenerator.Emit(OpCodes.Bne_Un_S, checkFailed);
			ilgenerator.Emit(OpCodes.Ldloc_S, 6);
			ilgenerator.Emit(OpCodes.Ldstr, names[17]);
			ilgenerator.Emit(OpCodes.Ldc_I4_5);
			ilgenerator.Emit(OpCodes.Callvirt, indexOf);
			ilgenerator.Emit(OpCodes.Ldc_I4_M1);
			ilgenerator.Emit(OpCodes.Beq_S, checkDone);
			ilgenerator.MarkLabel(checkFailed);
			ilgenerator.Emit(OpCodes.Ldc_I4_0);
			ilgenerator.Emit(OpCodes.Stloc_0);
			ilgenerator.MarkLabel(checkDone);
			// The stream length is captured once here, and the loop compares Position against this
			// snapshot.
			ilgenerator.Emit(OpCodes.Ldarg_0);
			ilgenerator.Emit(OpCodes.Callvirt, getLength);
			ilgenerator.Emit(OpCodes.Stloc_2);
			ilgenerator.Emit(OpCodes.Ldarg_0);
			ilgenerator.Emit(OpCodes.Newobj, readerConstructor);
			ilgenerator.Emit(OpCodes.Stloc_3);
			ilgenerator.Emit(OpCodes.Newobj, tableConstructor);
			ilgenerator.Emit(OpCodes.Stloc_S, 4);
			// The first string is stored under key -1 and kept as the return value before the seed
			// is tested. It is therefore present even when the loop is skipped.
			ilgenerator.Emit(OpCodes.Ldloc_3);
			ilgenerator.Emit(OpCodes.Callvirt, readString);
			ilgenerator.Emit(OpCodes.Stloc_S, 5);
			ilgenerator.Emit(OpCodes.Ldloc_S, 4);
			ilgenerator.Emit(OpCodes.Ldc_I4_M1);
			ilgenerator.Emit(OpCodes.Box, typeof(int));
			ilgenerator.Emit(OpCodes.Ldloc_S, 5);
			ilgenerator.Emit(OpCodes.Callvirt, addEntry);
			ilgenerator.Emit(OpCodes.Ldloc_0);
			ilgenerator.Emit(OpCodes.Brfalse_S, loopEnd);
			ilgenerator.Emit(OpCodes.Br_S, loopCondition);
			// The key is (int)Position + 6, XORed with the seed, and is taken before the string is
			// read, so it depends on where the entry starts. With seed 3 and Position 10, the key
			// is 16 ^ 3 = 19.
			ilgenerator.MarkLabel(loopBody);
			ilgenerator.Emit(OpCodes.Ldloc_S, 4);
			ilgenerator.Emit(OpCodes.Ldarg_0);
			ilgenerator.Emit(OpCodes.Callvirt, getPosition);
			ilgenerator.Emit(OpCodes.Conv_I4);
			ilgenerator.Emit(OpCodes.Ldc_I4, 6);
			ilgenerator.Emit(OpCodes.Add);
			ilgenerator.Emit(OpCodes.Ldloc_0);
			ilgenerator.Emit(OpCodes.Xor);
			ilgenerator.Emit(OpCodes.Box, typeof(int));
			ilgenerator.Emit(OpCodes.Ldloc_3);
			ilgenerator.Emit(OpCodes.Callvirt, readString);
			ilgenerator.Emit(OpCodes.Callvirt, addEntry);
			// The loop repeats while Position is below the stored length, so reading stops at the
			// end of the stream.
			ilgenerator.MarkLabel(loopCondition);
			ilgenerator.Emit(OpCodes.Ldarg_0);
			ilgenerator.Emit(OpCodes.Callvirt, getPosition);
			ilgenerator.Emit(OpCodes.Ldloc_2);
			ilgenerator.Emit(OpCodes.Blt_S, loopBody);
			ilgenerator.MarkLabel(loopEnd);
			// Passes the first string and the table to the AppDomain instance method looked up
			// with (string, object) parameters, then returns that same first string. Get uses this
			// string as its lookup key.
			ilgenerator.Emit(OpCodes.Call, getCurrentDomain);
			ilgenerator.Emit(OpCodes.Ldloc_S, 5);
			ilgenerator.Emit(OpCodes.Ldloc_S, 4);
			ilgenerator.Emit(OpCodes.Callvirt, setData);
			ilgenerator.Emit(OpCodes.Ldloc_S, 5);
			ilgenerator.Emit(OpCodes.Ret);
			return methodBuilder;
		}

		/// <summary>
		/// Creates a run-only dynamic assembly, module and class, then emits the reader method into
		/// the class. It builds the type, invokes a public static member by name with the stream as
		/// its argument, and returns that member's string.
		/// </summary>
		public string Load(Stream stream)
		{
			AssemblyName assemblyName = new AssemblyName("Â£");
			Type[] parameterTypes = new Type[2];
			parameterTypes[0] = typeof(AssemblyName);
			parameterTypes[1] = typeof(AssemblyBuilderAccess);
			// Prefers the static AssemblyBuilder.DefineDynamicAssembly and falls back to
			// AppDomain's method with the same signature when the static one is missing. Invoke
			// ignores the AppDomain target when the method is static.
			MethodInfo methodInfo = typeof(AssemblyBuilder).GetMethod("DefineDynamicAssembly", parameterTypes);
			if (methodInfo == null)
			{
				methodInfo = typeof(AppDomain).GetMethod("DefineDynamicAssembly", parameterTypes);
			}
			TypeBuilder typeBuilder = ((AssemblyBuilder)methodInfo.Invoke(AppDomain.CurrentDomain, new object[]
			{
				assemblyName,
				AssemblyBuilderAccess.Run
			})).DefineDynamicModule("Â£").DefineType("Â£", TypeAttributes.Class);
			// This must run before CreateType, because no members can be added once the type has
			// been created.
			this.DefineReaderMethod(typeBuilder);
			Type readerType = typeBuilder.CreateType();
			string result = "Â£";
			return (string)readerType.InvokeMember(result, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new object[] { stream });
		}
	}

	/// <summary>
	/// Signature of resourceNameDecoder: maps an int index to a string.
	/// </summary>
	private delegate string NameDecoder(int index);
}

namespace Jalvavel.Interfaces.Garvevan.Sap.Data
{
	/// <summary>
	/// A DataRow specialization class
	/// </summary>
	public class FabJobDetails_Row : NormeLin.Row
	{
		/// <summary>
		/// MEF_ID - Column/DataProperty Wrapper
		/// </summary>
		public object MEF_ID
		{
			// The getter and setter pass different table indices, 56034 and 55853, to Get. Each
			// resolves its column name on its own, so changing one index leaves the other
			// direction untouched.
			get
			{
				return this[StringTable.Get(56034)];
			}
			set
			{
				this[StringTable.Get(55853)] = value;
			}
		}

		/// <summary>
		/// MEF_NAM - Column/DataProperty Wrapper
		/// </summary>
		public object MEF_NAM
		{
			get
			{
				return this[StringTable.Get(55846)];
			}
			set
			{
				this[StringTable.Get(55870)] = value;
			}
		}

		/// <summary>
		/// NES_ID - Column/DataProperty Wrapper
		/// </summary>
		public object NES_ID
		{
			get
			{
				return this[StringTable.Get(55862)];
			}
			set
			{
				this[StringTable.Get(55887)] = value;
			}
		}

		/// <summary>
		/// NES_BON - Column/DataProperty Wrapper
		/// </summary>
		public object NES_BON
		{
			get
			{
				return this[StringTable.Get(55880)];
			}
			set
			{
				this[StringTable.Get(55872)] = value;
			}
		}

		/// <summary>
		/// NES_TYP - Column/DataProperty Wrapper
		/// </summary>
		public object NES_TYP
		{
			get
			{
				return this[StringTable.Get(55896)];
			}
			set
			{
				this[StringTable.Get(55888)] = value;
			}
		}

		/// <summary>
		/// BAR_ID - Column/DataProperty Wrapper
		/// </summary>
		public object BAR_ID
		{
			get
			{
				return this[StringTable.Get(55930)];
			}
			set
			{
				this[StringTable.Get(55923)] = value;
			}
		}

		/// <summary>
		/// BAR_IDT - Column/DataProperty Wrapper
		/// </summary>
		public object BAR_IDT
		{
			// The indices do not follow property order. Each is a key produced by the loader from
			// a stream position, not a position in a list.
			get
			{
				return this[StringTable.Get(55709)];
			}
			set
			{
				this[StringTable.Get(55655)] = value;
			}
		}

		/// <summary>
		/// BAR_CHU - Column/DataProperty Wrapper
		/// </summary>
		public object BAR_CHU
		{
			get
			{
				return this[StringTable.Get(55679)];
			}
			set
			{
				this[StringTable.Get(55465)] = value;
			}
		}

		/// <summary>
		/// WS_ID - Column/DataProperty Wrapper
		/// </summary>
		public object WS_ID
		{
			get
			{
				return this[StringTable.Get(55457)];
			}
			set
			{
				this[StringTable.Get(55483)] = value;
			}
		}

		/// <summary>
		/// NST_ID - Column/DataProperty Wrapper
		/// </summary>
		public object NST_ID
		{
			get
			{
				return this[StringTable.Get(55477)];
			}
			set
			{
				this[StringTable.Get(55346)] = value;
			}
		}

		/// <summary>
		/// PRF_ID - Column/DataProperty Wrapper
		/// </summary>
		public object PRF_ID
		{
			get
			{
				return this[StringTable.Get(55371)];
			}
			set
			{
				this[StringTable.Get(55364)] = value;
			}
		}

		/// <summary>
		/// MAT_ID - Column/DataProperty Wrapper
		/// </summary>
		public object MAT_ID
		{
			get
			{
				return this[StringTable.Get(55389)];
			}
			set
			{
				this[StringTable.Get(55382)] = value;
			}
		}

		/// <summary>
		/// NST_LEN - Column/DataProperty Wrapper
		/// </summary>
		public object NST_LEN
		{
			get
			{
				// Every access makes an AppDomain lookup and a Hashtable lookup before reaching
				// the row indexer, and resolves the name afresh each time.
				return this[StringTable.Get(59295)];
			}
			set
			{
				this[StringTable.Get(59287)] = value;
			}
		}

		/// <summary>
		/// NST_WDT - Column/DataProperty Wrapper
		/// </summary>
		public object NST_WDT
		{
			get
			{
				return this[StringTable.Get(59308)];
			}
			set
			{
				this[StringTable.Get(59300)] = value;
			}
		}

		/// <summary>
		/// NST_STR - Column/DataProperty Wrapper
		/// </summary>
		public object NST_STR
		{
			get
			{
				return this[StringTable.Get(59324)];
			}
			set
			{
				this[StringTable.Get(59316)] = value;
			}
		}

		/// <summary>
		/// NST_CLEIMP - Column/DataProperty Wrapper
		/// </summary>
		public object NST_CLEIMP
		{
			get
			{
				return this[StringTable.Get(59340)];
			}
			set
			{
				this[StringTable.Get(59329)] = value;
			}
		}

		/// <summary>
		/// ITM_QTY - Column/DataProperty Wrapper
		/// </summary>
		public object ITM_QTY
		{
			get
			{
				return this[StringTable.Get(59350)];
			}
			set
			{
				this[StringTable.Get(59374)] = value;
			}
		}

		/// <summary>
		/// NED_ID - Column/DataProperty Wrapper
		/// </summary>
		public object NED_ID
		{
			get
			{
				return this[StringTable.Get(59366)];
			}
			set
			{
				this[StringTable.Get(59391)] = value;
			}
		}

		/// <summary>
		/// DWG_ID - Column/DataProperty Wrapper
		/// </summary>
		public object DWG_ID
		{
			get
			{
				return this[StringTable.Get(59384)];
			}
			set
			{
				this[StringTable.Get(59377)] = value;
			}
		}

		/// <summary>
		/// ASS_ID - Column/DataProperty Wrapper
		/// </summary>
		public object ASS_ID
		{
			get
			{
				return this[StringTable.Get(59146)];
			}
			set
			{
				this[StringTable.Get(59139)] = value;
			}
		}

		/// <summary>
		/// PCE_ID - Column/DataProperty Wrapper
		/// </summary>
		public object PCE_ID
		{
			get
			{
				return this[StringTable.Get(59164)];
			}
			set
			{
				this[StringTable.Get(59154)] = value;
			}
		}

		/// <summary>
		/// NED_QTY - Column/DataProperty Wrapper
		/// </summary>
		public object NED_QTY
		{
			get
			{
				return this[StringTable.Get(59179)];
			}
			set
			{
				this[StringTable.Get(59171)] = value;
			}
		}

		/// <summary>
		/// COM_ID - Column/DataProperty Wrapper
		/// </summary>
		public object COM_ID
		{
			get
			{
				return this[StringTable.Get(59195)];
			}
			set
			{
				this[StringTable.Get(59188)] = value;
			}
		}

		/// <summary>
		/// PCE_NAM - Column/DataProperty Wrapper
		/// </summary>
		public object PCE_NAM
		{
			get
			{
				return this[StringTable.Get(59213)];
			}
			set
			{
				this[StringTable.Get(59205)] = value;
			}
		}

		/// <summary>
		/// PCE_CMT3 - Column/DataProperty Wrapper
		/// </summary>
		public object PCE_CMT3
		{
			get
			{
				return this[StringTable.Get(59229)];
			}
			set
			{
				this[StringTable.Get(59220)] = value;
			}
		}

		/// <summary>
		/// ASS_NAM - Column/DataProperty Wrapper
		/// </summary>
		public object ASS_NAM
		{
			get
			{
				return this[StringTable.Get(59243)];
			}
			set
			{
				this[StringTable.Get(59235)] = value;
			}
		}

		/// <summary>
		/// ROOT_ODP - Column/DataProperty Wrapper
		/// </summary>
		public object ROOT_ODP
		{
			get
			{
				return this[StringTable.Get(59259)];
			}
			set
			{
				this[StringTable.Get(59250)] = value;
			}
		}

		/// <summary>
		/// ROOT_ODP_QTE - Column/DataProperty Wrapper
		/// </summary>
		public object ROOT_ODP_QTE
		{
			// Same scheme with 59017 for reads and 59036 for writes. A null name from Get is
			// passed to the row indexer unchanged.
			get
			{
				return this[StringTable.Get(59017)];
			}
			set
			{
				this[StringTable.Get(59036)] = value;
			}
		}

		/// <summary>
		/// Passes the DataRow straight to NormeLin.Row. The properties above then read and write
		/// through this row's indexer.
		/// </summary>
		public FabJobDetails_Row(DataRow dtRow) : base(dtRow)
		{
		}

		/// <summary>
		/// Builds the row from a DataTable, as NormeLin.Row does for this overload.
		/// </summary>
		public FabJobDetails_Row(DataTable dt) : base(dt)
		{
		}
	}
}
