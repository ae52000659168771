using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using ValvoNia.Base.Remoting;

namespace ValvoNia.Base.DllImport
{
    /// <summary>
    /// Questa classe gestisce la DLL C++ contenente le funzioni di delta giunzione originali delle lame e del notch.
    /// </summary>
    public static class Gstozza
    {
        public const string FileName = "Gstozza.dll";

        /// <summary>
        /// The strings named G... and SP are parameter names passed as propertyName to the SetPar
        /// calls.
        /// </summary>
        public static string G157 = cd.caa(51922);

        public static string G632 = cd.caa(52506);

        #region EntryPoint

        public static class EntryPoint
        {
            public const string NotchDeltaJunction = "NotchDeltaJunction";
            public const string SawDeltaJunction = "SawDeltaJunction";
            public const string SetParFloatNotchDeltaJunction = "SetParFloatNotchDeltaJunction";
            public const string SetParIntDeltaJunction = "SetParIntDeltaJunction";
        }

        #endregion EntryPoint

        #region 32bit

        /// <summary>
        /// Classe interna per la gestione delle chiamate alla DLL 32 bit alternativa ad utilizzare 
        /// il remoting Remote.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Cdecl and Ansi must match the exports of the 32-bit library. The string arguments
            /// are passed as ANSI char* paths.
            /// </summary>
            [DllImport(Gstozza.FileName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = Gstozza.EntryPoint.NotchDeltaJunction)]
            public static extern float NotchDeltaJunction(float sa, float tba, float sp, float rub, float sbut, float lur, float dminstz, byte supn, byte um, float Gen413, float Gen415, bool is_504PS, bool is_TIPOD, string P1_notchfinal, string P2_notchinitial);

            [DllImport(Gstozza.FileName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = Gstozza.EntryPoint.SawDeltaJunction)]
            public static extern float SawDeltaJunction(byte codprf, float sa, float sba, float srs, float sl, byte tec, float sc, bool ferriU, byte um, float P1_RAFinal, float P1_RBFinal, float P2_RAInitial, float P2_RBInitial, float GenAngSrs, string P1_SawFinal, string P2_SawInitial);

            [DllImport(Gstozza.FileName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = Gstozza.EntryPoint.SetParFloatNotchDeltaJunction)]
            public static extern void SetParFloatNotchDeltaJunction([MarshalAs(UnmanagedType.LPStr)] string propertyName, float val);

            [DllImport(Gstozza.FileName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = Gstozza.EntryPoint.SetParIntDeltaJunction)]
            public static extern void SetParIntDeltaJunction([MarshalAs(UnmanagedType.LPStr)] string propertyName, float val);
        }

        #endregion 32bit

        #region RemotingService

        public interface IRemote
        {
            float NotchDeltaJunction(float sa, float tba, float sp, float rub, float sbut, float lur, float dminstz, byte supn, byte um, float Gen413, float Gen415, bool is_504PS, bool is_TIPOD, string P1_notchfinal, string P2_notchinitial);

            /// <summary>
            /// Unlike the native entry point, this takes gen1349, gen1350, sp and checkDic, so the
            /// remote side can set those parameters itself before calling the library.
            /// </summary>
            float SawDeltaJunction(byte codprf, float sa, float sba, float srs, float sl, byte tec, float sc, bool ferriU, byte um, float P1_RAFinal, float P1_RBFinal, float P2_RAInitial, float P2_RBInitial, float GenAngSrs, string P1_SawFinal, string P2_SawInitial, float gen1349, float gen1350, float sp, bool checkDic);

            void SetParFloatNotchDeltaJunction(string propertyName, float val);

            void SetParIntDeltaJunction(string propertyName, float val);
        }

        /// <summary>
        /// Classe di remoting per l'utilizzo della dll a 32 bit.
        /// </summary>
        public class Remote : MarshalByRefObject, IRemote
        {
            public const string Name = "RemoteGstozza";

            /// <summary>
            /// Returning null gives the remoted object an infinite lease, so the proxy stays valid
            /// however long it sits idle between calls.
            /// </summary>
            public override Object InitializeLifetimeService()
            {
                return null;
            }

            #region IRemote
            /// <summary>
            /// Also runs inside the 32-bit host, so Gstozza.NotchDeltaJunction goes directly to
            /// NativeMethods.
            /// </summary>
            public float NotchDeltaJunction(float sa, float tba, float sp, float rub, float sbut, float lur, float dminstz, byte supn, byte um, float Gen413, float Gen415, bool is_504PS, bool is_TIPOD, string P1_notchfinal, string P2_notchinitial)
            {
                return Gstozza.NotchDeltaJunction(sa, tba, sp, rub, sbut, lur, dminstz, supn, um, Gen413, Gen415, is_504PS, is_TIPOD, P1_notchfinal, P2_notchinitial);
            }

            /// <summary>
            /// Runs inside the 32-bit host, where Environment.Is64BitProcess is false, so
            /// Gstozza.SawDeltaJunction reaches NativeMethods instead of remoting again.
            /// </summary>
            public float SawDeltaJunction(byte codprf, float sa, float sba, float srs, float sl, byte tec, float sc, bool ferriU, byte um, float P1_RAFinal, float P1_RBFinal, float P2_RAInitial, float P2_RBInitial, float GenAngSrs, string P1_SawFinal, string P2_SawInitial, float gen1349, float gen1350, float sp, bool checkDic)
            {
                return Gstozza.SawDeltaJunction(codprf, sa, sba, srs, sl, tec, sc, ferriU, um, P1_RAFinal, P1_RBFinal, P2_RAInitial, P2_RBInitial, GenAngSrs, P1_SawFinal, P2_SawInitial, gen1349, gen1350, sp, checkDic);
            }
            #endregion IRemote

            public void SetParFloatNotchDeltaJunction(string propertyName, float val)
            {
                Gstozza.SetParFloatNotchDeltaJunction(propertyName, val);
            }

            public void SetParIntDeltaJunction(string propertyName, float val)
            {
                Gstozza.SetParIntDeltaJunction(propertyName, val);
            }
        }

        #endregion RemotingService


        /// <summary>
        /// Calcola delta delta giunzione per taglio notch.
        /// </summary>
        /// <param name="sa">in   float sa,  spessore asta;</param>
        /// <param name="tba">in   float tba = diminuzione zero base del giunzione;</param>
        /// <param name="sp">in   float sp, senso anta</param>
        /// <param name="rub">in   float rub, ribassamento</param>
        /// <param name="sbut">in   float sbut, larghezza battuta</param>
        /// <param name="lur">in   float lur, distanza bordo lama esterna dalla battuta</param>
        /// <param name="dminstz">in   float dminstz, diminuzione zero del profilo (Dminstz3)</param>
        /// <param name="supn">in   byte supn, superficie notch (0 o lavorata o profilo)</param>
        /// <param name="um">in   byte um, unità di misura (0 mm, 1 inch, altro)</param>
        /// <param name="Gen413">in   float Gen413</param>
        /// <param name="Gen415">in   float Gen415, guarnizione a pinna</param>
        /// <param name="is_504PS">in   bool 504,</param>
        /// <param name="is_TIPOD">in   bool is_TIPOD</param>
        /// <param name="P1_notchfinal">in   char* P1_notchfinal, path xml parte finale</param>
        /// <param name="P2_notchinitial">in   char* P2_notchinitial, path xml parte iniziale</param>
        /// <returns>float (delta delta notch)</returns>
        public static float NotchDeltaJunction(float sa, float tba, float sp,
            float rub, float sbut, float lur, float dminstz, byte supn, byte um, float Gen413, float Gen415,
            bool is_504PS, bool is_TIPOD,
            string P1_notchfinal, string P2_notchinitial)
        {
            // A 64-bit process cannot load the 32-bit Gstozza.dll, so the call goes through the
            // RemotingManager proxy, whose Remote object calls back into this method inside a
            // 32-bit process.
            if (Environment.Is64BitProcess)
                return (float)RemotingManager.Gstozza.NotchDeltaJunction(sa, tba, sp, rub, sbut, lur, dminstz, supn, um, Gen413, Gen415, is_504PS, is_TIPOD, P1_notchfinal, P2_notchinitial);

            return NativeMethods.NotchDeltaJunction(sa, tba, sp, rub, sbut, lur, dminstz, supn, um, Gen413, Gen415, is_504PS, is_TIPOD, P1_notchfinal, P2_notchinitial);
        }

        public static string TypemSaw = cd.caa(52480);

        public static string G023 = cd.caa(52533);
        public static string G024 = cd.caa(52530);
        public static string G367 = cd.caa(52587);
        public static string G1349 = cd.caa(52519);
        public static string G1350 = cd.caa(52503);
        public static string G1352 = cd.caa(52490);

        public static string G1353 = cd.caa(52589);

        public static string SP = cd.caa(52495);

        /// <summary>
        /// Cache key for SawDeltaJunction. It holds every input that reaches the native call,
        /// including gen1349, gen1350 and sp, which are sent through SetParFloatNotchDeltaJunction
        /// before the call. Inputs that differ only in those three values therefore get separate
        /// cache entries.
        /// </summary>
        private class SawDeltaJunctionKey : IComparable<SawDeltaJunctionKey>
        {
            #region Properties

            public byte CodPrf { get; private set; }
            public float Sa { get; private set; }
            public float Sba { get; private set; }
            public float Srs { get; private set; }
            public float Sl { get; private set; }
            public byte Tec { get; private set; }
            public float Sc { get; private set; }
            public bool FerriU { get; private set; }
            public byte Um { get; private set; }

            public float P1RAFinal { get; private set; }
            public float P1RBFinal { get; private set; }
            public float P2RAInitial { get; private set; }
            public float P2RBInitial { get; private set; }

            public float GenAngSrs { get; private set; }
            public string P1SawFinal { get; private set; }
            public string P2SawInitial { get; private set; }

            public float Gen1349 { get; private set; }
            public float Gen1350 { get; private set; }
            public float Sp { get; private set; }

            #endregion Properties

            #region Constructors

            public SawDeltaJunctionKey(byte CodPrf, float Sa, float Sba, float Srs, float Sl,
                byte Tec, float Sc, bool FerriU, byte Um,
                float P1RAFinal, float P1RBFinal, float P2RAInitial, float P2RBInitial,
                float GenAngSrs, string P1SawFinal, string P2SawInitial,
                float Gen1349, float Gen1350, float Sp)
            {
                this.CodPrf = CodPrf;
                this.FerriU = FerriU;
                this.Sba = Sba;
                this.Srs = Srs;
                this.P1RAFinal = P1RAFinal;
                this.Sc = Sc;
                this.Sl = Sl;
                this.Gen1349 = Gen1349;
                this.Tec = Tec;
                this.Sp = Sp;
                this.Gen1350 = Gen1350;
                this.P1RBFinal = P1RBFinal;
                this.GenAngSrs = GenAngSrs;
                this.Sa = Sa;
                this.P2RBInitial = P2RBInitial;
                this.P2RAInitial = P2RAInitial;
                this.Um = Um;
                this.P1SawFinal = P1SawFinal;
                this.P2SawInitial = P2SawInitial;
            }

            #endregion Constructors

            #region IComparable

            /// <summary>
            /// This ordering decides lookups in the SortedDictionary cache, and Equals and
            /// GetHashCode play no part there. Fields are compared exactly, in a fixed order, and
            /// the first non-zero result is returned. Two keys whose floats differ by 0.0001 are
            /// distinct cache entries here, even though Equals treats them as equal.
            /// </summary>
            public int CompareTo(SawDeltaJunctionKey other)
            {
                int ret = 0;
                float floatValue;
                byte byteValue;
                bool boolValue;

                byteValue = CodPrf;
                ret = byteValue.CompareTo(other.CodPrf);
                if (ret != 0)
                    return ret;

                floatValue = Sa;
                ret = floatValue.CompareTo(other.Sa);
                if (ret != 0)
                    return ret;

                floatValue = Sba;
                ret = floatValue.CompareTo(other.Sba);
                if (ret != 0)
                    return ret;

                floatValue = Srs;
                ret = floatValue.CompareTo(other.Srs);
                if (ret != 0)
                    return ret;

                floatValue = Sl;
                ret = floatValue.CompareTo(other.Sl);
                if (ret != 0)
                    return ret;

                byteValue = Tec;
                ret = byteValue.CompareTo(other.Tec);
                if (ret != 0)
                    return ret;

                floatValue = Sc;
                ret = floatValue.CompareTo(other.Sc);
                if (ret != 0)
                    return ret;

                boolValue = FerriU;
                ret = boolValue.CompareTo(other.FerriU);
                if (ret != 0)
                    return ret;

                byteValue = Um;
                ret = byteValue.CompareTo(other.Um);
                if (ret != 0)
                    return ret;

                floatValue = P1RAFinal;
                ret = floatValue.CompareTo(other.P1RAFinal);
                if (ret != 0)
                    return ret;

                floatValue = P1RBFinal;
                ret = floatValue.CompareTo(other.P1RBFinal);
                if (ret != 0)
                    return ret;

                floatValue = P2RAInitial;
                ret = floatValue.CompareTo(other.P2RAInitial);
                if (ret != 0)
                    return ret;

                floatValue = P2RBInitial;
                ret = floatValue.CompareTo(other.P2RBInitial);
                if (ret != 0)
                    return ret;

                floatValue = GenAngSrs;
                ret = floatValue.CompareTo(other.GenAngSrs);
                if (ret != 0)
                    return ret;

                // String.Compare uses the current culture and sorts null before any string. Two
                // null paths compare as equal.
                ret = StringCompare(P1SawFinal, other.P1SawFinal);
                if (ret != 0)
                    return ret;

                ret = StringCompare(P2SawInitial, other.P2SawInitial);
                if (ret != 0)
                    return ret;

                // Jalvavel, Gen1349 and Gen1350 come last, after the two paths, so the field order
                // here is not the same as in the constructor or in Equals. Any field added to the
                // key must be added both here and in Equals.
                floatValue = Sp;
                ret = floatValue.CompareTo(other.Sp);
                if (ret != 0)
                    return ret;

                floatValue = Gen1349;
                ret = floatValue.CompareTo(other.Gen1349);
                if (ret != 0)
                    return ret;

                floatValue = Gen1350;
                ret = floatValue.CompareTo(other.Gen1350);
                if (ret != 0)
                    return ret;

                return 0;
            }

            #endregion IComparable

            public override bool Equals(object obj)
            {
                SawDeltaJunctionKey other;

                if (obj is SawDeltaJunctionKey)
                {
                    other = (SawDeltaJunctionKey)obj;

                    return
                    AreEqual(other.Sa, Sa) &&
                    other.CodPrf == CodPrf &&
                    AreEqual(other.Sba, Sba) &&
                    AreEqual(other.Srs, Srs) &&
                    AreEqual(other.Sl, Sl) &&
                    other.Tec == Tec &&
                    AreEqual(other.Sc, Sc) &&
                    other.FerriU == FerriU &&
                    other.Um == Um &&
                    AreEqual(other.P1RAFinal, P1RAFinal) &&
                    AreEqual(other.P1RBFinal, P1RBFinal) &&
                    AreEqual(other.P2RAInitial, P2RAInitial) &&
                    AreEqual(other.P2RBInitial, P2RBInitial) &&
                    AreEqual(other.GenAngSrs, GenAngSrs) &&
                    other.P1SawFinal == P1SawFinal &&
                    other.P2SawInitial == P2SawInitial &&
                    AreEqual(other.Sp, Sp) &&
                    AreEqual(other.Gen1349, Gen1349) &&
                    AreEqual(other.Gen1350, Gen1350);
                }

                return false;
            }

            /// <summary>
            /// Tolerance of 0.001 on the difference. For example, 10.0005 and 10.0 are equal here,
            /// but CompareTo orders them as different.
            /// </summary>
            private static bool AreEqual(double first, double second)
            {
                return Math.Abs(first - second) < 0.001;
            }

            /// <summary>
            /// Based on object identity, so two keys that are equal by Equals still get different
            /// hash codes. The key is only used in a SortedDictionary, which never calls this.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public static int StringCompare(string strA, string strB)
            {
                return String.Compare(strA, strB);
            }
        }

        /// <summary>
        /// A static cache shared by every caller for the life of the process, with no eviction. The
        /// 64-bit path stores its result here too, so a result fetched through remoting is cached
        /// on the calling side.
        /// </summary>
        private static SortedDictionary<SawDeltaJunctionKey, float> sawDeltaJunctionCache = new SortedDictionary<SawDeltaJunctionKey, float>();

        /// <summary>
        /// Calcola delta delta giunzione per taglio lame.
        /// </summary>
        /// <param name="codprf">in   BYTE codprf</param>
        /// <param name="sa">in   float sa;  spessore asta</param>
        /// <param name="sba">in   float sba;  spessore battuta</param>
        /// <param name="srs">in   float srs;  senso rol + scorrimento</param>
        /// <param name="sl">in   float sl;  senso lama</param>
        /// <param name="tec">in   BYTE tec;</param>
        /// <param name="sc">in   float sc;  senso canaletti</param>
        /// <param name="ferriU">in   bool ferriU;</param>
        /// <param name="um">in   BYTE um, (0 mm, 1 inch, altri)</param>
        /// <param name="P1_RAFinal">in   float P1_RAFinal</param>
        /// <param name="P1_RBFinal">in   float P1_RBFinal</param>
        /// <param name="P2_RAInitial">in   float P2_RAInitial</param>
        /// <param name="P2_RBInitial">in   float P2_RBInitial</param>
        /// <param name="GenAngSrs">in   float GenAngSrs</param>
        /// <param name="P1_SawFinal">in   char* P1_SawFinal;  path xml parte finale</param>
        /// <param name="P2_SawInitial">in   char* P2_SawInitial; path xml parte iniziale</param>
        /// <param name="gen1349">in   float gen1349; Tolleranza taglio battuta</param>
        /// <param name="gen1350">in   float gen1350; Sporgenza battuta del taglio</param>
        /// <param name="sp">in   float sp; Senso Anta </param>
        /// <returns>float (delta delta lame)</returns>
        public static float SawDeltaJunction
            (byte codprf, float sa, float sba, float srs, float sl,
            byte tec, float sc, bool ferriU, byte um,
            float P1_RAFinal, float P1_RBFinal, float P2_RAInitial, float P2_RBInitial, float GenAngSrs, string P1_SawFinal, string P2_SawInitial,
            float gen1349, float gen1350, float sp, bool checkDic = true)
        {
            // Carica dizionario, ma solo se richiesto
            SawDeltaJunctionKey key = null;
            // When checkDic is false, no key is built, so the call neither reads nor fills the
            // cache.
            if (checkDic)
                key = new SawDeltaJunctionKey(codprf, sa, sba, srs, sl, tec, sc, ferriU, um, P1_RAFinal, P1_RBFinal, P2_RAInitial, P2_RBInitial, GenAngSrs, P1_SawFinal, P2_SawInitial, gen1349, gen1350, sp);

            float val = 0;

            // Both conditions must hold before returning a cached value; when key is null, val
            // stays 0 and the native library is called.
            if (key != null)
            if (sawDeltaJunctionCache.TryGetValue(key, out val))
                return val;

            if (Environment.Is64BitProcess)
            {
                // The remote side is called with checkDic false, so the value is cached only in
                // this process and never also in the 32-bit host.
                val = (float)RemotingManager.Gstozza.SawDeltaJunction(codprf, sa, sba, srs, sl, tec, sc, ferriU, um, P1_RAFinal, P1_RBFinal, P2_RAInitial, P2_RBInitial, GenAngSrs, P1_SawFinal, P2_SawInitial, gen1349, gen1350, sp, checkDic: false);
            }
            else
            {
                // Each parameter is sent to the library only when it is positive. For a zero or
                // negative value, the library keeps whatever value an earlier call set, so the
                // result can depend on the previous call while the cache key records the zero.
                if (gen1349 > 0)
                    Gstozza.SetParFloatNotchDeltaJunction(G1349, gen1349);

                if (gen1350 > 0)
                    Gstozza.SetParFloatNotchDeltaJunction(G1350, gen1350);

                if (sp > 0)
                    Gstozza.SetParFloatNotchDeltaJunction(Gstozza.SP, sp);
                
                // Must run after the three SetPar calls above, because the native function takes
                // gen1349, gen1350 and sp only through those settings, not as arguments.
                val = NativeMethods.SawDeltaJunction(codprf, sa, sba, srs, sl, tec, sc, ferriU, um, P1_RAFinal, P1_RBFinal, P2_RAInitial, P2_RBInitial, GenAngSrs, P1_SawFinal, P2_SawInitial);
            }
            
            // Add throws if an equal key is already present. Between the TryGetValue above and
            // this line nothing locks the dictionary, so concurrent callers with the same inputs
            // can collide here.
            if (key != null)
                sawDeltaJunctionCache.Add(key, val);

            return val;
        }

        /// <summary>
        /// Esegue la funzione SetParFloatNotchDeltaJunction contenuta nella dll.
        /// </summary>
        /// <param name="propertyName">char* propertyName</param>
        /// <param name="val">float val</param>
        public static void SetParFloatNotchDeltaJunction(string propertyName, float val)
        {
            // The parameter has to be set in the process that has the library loaded. In a 64-bit
            // process, that is the remote host, not this process.
            if (Environment.Is64BitProcess)
                RemotingManager.Gstozza.SetParFloatNotchDeltaJunction(propertyName, val);
            else
                NativeMethods.SetParFloatNotchDeltaJunction(propertyName, val);
        }

        /// <summary>
        /// Esegue la funzione SetParIntDeltaJunction contenuta nella dll.
        /// </summary>
        /// <param name="propertyName">char* propertyName</param>
        /// <param name="val">float val</param>
        public static void SetParIntDeltaJunction(string propertyName, float val)
        {
            if (Environment.Is64BitProcess)
                RemotingManager.Gstozza.SetParIntDeltaJunction(propertyName, val);
            else
                NativeMethods.SetParIntDeltaJunction(propertyName, val);
        }
    }
}
