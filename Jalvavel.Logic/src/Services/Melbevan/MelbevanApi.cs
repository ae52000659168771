/*
 * Wraps a socket connection to a controller, reached through MtClient, as a single shared
 * instance, and reads and writes its numbered data blocks (DBs) by byte offset. GetInstance
 * creates the instance only when none is alive, and Dispose disconnects it and raises Disposed,
 * which clears the slot for the next caller. Every read goes through ReadDB, which fetches raw
 * bytes over the stored socket handle, and ConvertTo, which decodes them into bytes, numbers,
 * chars or NUL-terminated ASCII strings. The higher-level readers slice one block read into
 * fixed-offset fields, and ReadHandlingElements decodes up to one entry per slot from two parallel
 * blocks.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Repositories.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Jalvavel.Logic.Services.Melbevan
{
  public class MelbevanApi : IDisposable
  {
    /// <summary>
    /// Guards the check-and-create sequence in GetInstance; MelbevanApiDisposed clears the instance
    /// without taking it, so a disposal on another thread can end a GetInstance wait.
    /// </summary>
    private static object melbevanApiLock = new object();
    /// <summary>
    /// The one live instance, or null when none is open; set by GetInstance and cleared by the
    /// Disposed handler.
    /// </summary>
    private static MelbevanApi melbevanApi = default(MelbevanApi);

    #region ============ Gestion de l'instance ============

    public const int DefaultPortNumber = 8500;
    private const int INVALID_SOCKET = -1;
    /// <summary>
    /// Handle returned by Mt_Connect and passed to every MtClient call; reset to INVALID_SOCKET by
    /// Disconnect.
    /// </summary>
    private int socketHandle = INVALID_SOCKET;

    #region ============ Méthodes privées ============

    /// <summary>
    ///     Interroge l'automate.
    /// </summary>
    /// <param name="ipAdresse">Adresse IP</param>
    /// <param name="port">
    ///     Port. <see cref="DefaultPortNumber" />
    /// </param>
    /// <seealso cref="DefaultPortNumber" />
    /// <returns>Numéro de la socket ou -1 si problème</returns>
    private static int Connect(string ipAdresse, int port = DefaultPortNumber)
    {
      // Any exception from the native connect is logged and turned into INVALID_SOCKET, so callers
      // test the return value.
      try
      {
        return MtClient.Mt_Connect(new StringBuilder(ipAdresse), port);
      }
      catch (Exception ex)
      {
        Log.WriteLog(ex, "MelbevanApi.Connect", "", false);
        return INVALID_SOCKET;
      }
    }

    /// <summary>
    ///     Déconnecte de l'automate.
    /// </summary>
    /// <returns>true si déconnecté, false en cas de problème</returns>
    private bool Disconnect()
    {
      try
      {
        int nRet = MtClient.Mt_Disconnect(socketHandle);
        // A non-negative code from Mt_Disconnect counts as success; an exception also yields
        // false.
        if (nRet >= 0)
          return true;
        return false;
      }
      catch
      {
        return false;
      }
      finally
      {
        // Runs on success, failure and exception alike, so after Disconnect the instance never
        // keeps a handle it may have released.
        socketHandle = INVALID_SOCKET;
      }
    }

    #endregion ============ Méthodes privées ============

    #region ============ Gestion du "dispose" ============

    public event EventHandler Disposed;

    public void Dispose()
    {
      // Disconnect comes first so that, once Disposed fires and the shared slot is cleared, a new
      // instance can connect without the old socket still open.
      Disconnect();
      OnDisposed();
    }

    protected virtual void OnDisposed()
    {
      if (Disposed != null)
        Disposed(this, EventArgs.Empty);
    }

    #endregion ============ Gestion du "dispose" ============

    #region ============ Constructeurs ============

    private MelbevanApi(string ipAddress, int portNumber = DefaultPortNumber)
    {
      // A failed connection aborts construction, so an existing instance always holds a valid
      // handle from construction until Disconnect.
      int socket = Connect(ipAddress, portNumber);
      if (socket == INVALID_SOCKET)
        throw new InvalidOperationException();
      socketHandle = socket;
    }

    /// <summary>
    /// Waits, while holding the lock, for any live instance to be disposed, polling every 100 ms
    /// for up to timeout minutes, or without limit when timeout is zero or negative. It returns
    /// null when connecting fails and throws TimeoutException when the old instance is still alive
    /// after the wait. With timeout 2 and an instance that is never disposed, the loop exits once
    /// about two minutes have elapsed.
    /// </summary>
    public static MelbevanApi GetInstance(string ipAdresse, int port = DefaultPortNumber, int timeout = 2)
    {
      lock (melbevanApiLock)
      {
        var startDate = DateTime.Now;
        var currentTimeSpent = TimeSpan.Zero;

        while (melbevanApi != null && (timeout <= 0 || currentTimeSpent.TotalMinutes < timeout))
        {
          currentTimeSpent = DateTime.Now - startDate;

          System.Threading.Thread.Sleep(100);
        }

        if (melbevanApi == null)
        {
          try
          {
            melbevanApi = new MelbevanApi(ipAdresse, port);
            // Subscribing here lets Dispose free the shared slot; without it a later GetInstance
            // would wait and then time out.
            melbevanApi.Disposed += MelbevanApiDisposed;

            return melbevanApi;
          }
          catch (Exception e)
          {
            melbevanApi = null;
            Log.WriteLog(e);
            return null;
          }
        }
        else throw new TimeoutException();
      }
    }

    /// <summary>
    /// Unsubscribes from and nulls the shared field rather than the sender.
    /// </summary>
    private static void MelbevanApiDisposed(object sender, EventArgs e)
    {
      melbevanApi.Disposed -= MelbevanApiDisposed;
      melbevanApi = null;
    }

    #endregion ============ Constructeurs ============

    #endregion ============ Gestion de l'instance ============

    #region ============ Requêtes ============

    #region ============ Helpers ============

    /// <summary>
    ///     Convertit un tableau de bytes en une variable
    /// </summary>
    /// <typeparam name="TData">Type de données à convertir</typeparam>
    /// <param name="bytes">Données brutes</param>
    /// <param name="startIndex">Position de départ de la conversion, par défaut 0</param>
    /// <param name="length">Taille de la conversion, si null, termine le tableau par défaut</param>
    /// <returns>Variable convertie</returns>
    public static TData ConvertTo<TData>(byte[] bytes, int startIndex = 0, int? length = null)
    {
      // Picks the decoding from TData's TypeCode. Numbers use BitConverter, which reads in the
      // machine's byte order. Char takes one ASCII byte. A string decodes length bytes, or the
      // rest of the array when length is null, as ASCII and stops at the first NUL, so bytes
      // 'A','B',0,'C' give "AB". Any other type throws NotSupportedException.
      if (bytes == null)
        throw new ArgumentNullException("bytes");
      if (startIndex < 0)
        throw new ArgumentOutOfRangeException("startIndex");

      TypeCode code = Type.GetTypeCode(typeof(TData));
      object value;
      switch (code)
      {
        case TypeCode.Byte:
          value = bytes[startIndex];
          break;

        case TypeCode.UInt16:
          value = BitConverter.ToUInt16(bytes, startIndex);
          break;

        case TypeCode.UInt32:
          value = BitConverter.ToUInt32(bytes, startIndex);
          break;

        case TypeCode.Char:
          value = Encoding.ASCII.GetChars(bytes, startIndex, 1)[0];
          break;

        case TypeCode.Single:
          value = BitConverter.ToSingle(bytes, startIndex);
          break;

        case TypeCode.String:
          int len = length ?? bytes.Length - startIndex;
          var tmp = Encoding.ASCII.GetString(bytes, startIndex, len);
          value = new string(tmp.TakeWhile(c => (byte)c != 0).ToArray());
          break;

        default:
          throw new NotSupportedException(
            string.Format("MelbevanApi.GetResult() does not support type '{0}' as input type.", code));
      }

      // The boxed value already has the requested type; ChangeType followed by the cast unboxes it
      // to TData.
      return (TData)Convert.ChangeType(value, code);
    }

    #endregion ============ Helpers ============

    #region ============ Structs ============

    public struct BarInfo
    {
      /// <summary>
      /// The internal setters let only this assembly fill these values; the readers below set them
      /// from one block read.
      /// </summary>
      public float BarLength { get; internal set; }

      public string Profile { get; internal set; }

      public string Material { get; internal set; }
    }

    public struct ProductionInfo
    {
      public string Project { get; internal set; }

      public string Assembly { get; internal set; }

      public string Drawing { get; internal set; }

      public string Part { get; internal set; }

      public string Bundle { get; internal set; }
    }

    public struct SawInfo
    {
      public uint Life { get; internal set; }

      public uint AlarmLimit { get; internal set; }

      public uint MaxLife { get; internal set; }

      public float BladeForwardSpeed { get; internal set; }

      public float BladeRotationSpeed { get; internal set; }

      public float FeedrateSpeed { get; internal set; }
    }

    #endregion ============ Structs ============

    #region ============ Membres ============

    /// <summary>
    /// Byte offsets of the per-entry arrays in the first handling block. Each array holds 51 slots.
    /// For example, the float lengths run from 256 to 459 (51 × 4 = 204 bytes, ending where
    /// HANDLING_WIDTH begins), and the 33-byte names run from 1276 to 2958, ending at
    /// HANDLING_ALIGN.
    /// </summary>
    private const int HANDLING_PIECECOUNT = 0;
    private const int HANDLING_STATE = 1;
    private const int HANDLING_TYPE = 52;
    private const int HANDLING_PROGARLAVEL = 103;
    private const int HANDLING_LENGTH = 256;
    private const int HANDLING_WIDTH = 460;
    private const int HANDLING_HEIGHT = 664;
    private const int HANDLING_POSL = 868;
    private const int HANDLING_POST = 1072;
    private const int HANDLING_NAME = 1276;
    private const int HANDLING_ALIGN = 2959;
    private const int HANDLING_PACK = 3010;
    private const int HANDLING_STARTANGLE = 3064;
    private const int HANDLING_ENDANGLE = 3268;
    private const int HANDLING_PROFILE = 3472;
    private const int HANDLING_CNW = 5264;

    /// <summary>
    /// Offsets in the second handling block, read from DB numDB + 10: 33-byte strings, 13-byte
    /// lots, 2-byte counters, then the custom values.
    /// </summary>
    private const int HANDLING_PROJECT = 0;
    private const int HANDLING_DRAWING = 1683;
    private const int HANDLING_ASSEMBLY = 3366;
    private const int HANDLING_PART = 5049;
    private const int HANDLING_LOT = 6732;
    private const int HANDLING_PCELOT = 7548;
    private const int HANDLING_TOTLOT = 7650;

    private const int HANDLING_CUSTOM1 = 7752;
    private const int HANDLING_CUSTOM2 = 7956;
    private const int HANDLING_CUSTOM3 = 8160;
    private const int HANDLING_CUSTOM4 = 8568;
    private const int HANDLING_CUSTOM5 = 8772;
    private const int HANDLING_CUSTOM6 = 8364;

    /// <summary>
    /// One decoded entry built by ReadHandlingElements; Index is its slot number, used for the
    /// offset of every field.
    /// </summary>
    public class HandlingElement
    {
      public int Index { get; internal set; }
      public byte Status { get; internal set; }
      public byte Type { get; internal set; }
      public char ProgarlaVel { get; internal set; }
      public string Profile { get; internal set; }
      public string Name { get; internal set; }
      public byte Alignment { get; internal set; }
      public byte Package { get; internal set; }
      public float Length { get; internal set; }
      public float Width { get; internal set; }
      public float Height { get; internal set; }
      public float PosLongitudinal { get; internal set; }
      public float PosTransversal { get; internal set; }
      public float StartAngle { get; internal set; }
      public float EndAngle { get; internal set; }
      public uint Cnw { get; internal set; }

      public string Project { get; internal set; }
      public string Drawing { get; internal set; }
      public string Assembly { get; internal set; }
      public string Part { get; internal set; }
      public string Lot { get; internal set; }
      public ushort PieceNumber { get; internal set; }
      public ushort TotalPieces { get; internal set; }

      public float Custom1 { get; internal set; }
      public float Custom2 { get; internal set; }
      public float Custom3 { get; internal set; }
      public float Custom4 { get; internal set; }
      public float Custom5 { get; internal set; }
      public ushort Custom6 { get; internal set; }
    }

    #endregion ============ Membres ============
    /// <summary>
    /// Polled by DumpMemory before each read; returning true stops all further reads for the rest
    /// of the dump.
    /// </summary>
    public delegate bool CancelRequired();

    public string ReadDBString(int numDB, int offset, int length)
    {
      // Reads length raw bytes and decodes them as an ASCII string cut at the first NUL.
      return ConvertTo<string>(ReadDB<byte>(numDB, offset, length).ToArray());
    }

    public TData ReadDB<TData>(int numDB, int offset) where TData : unmanaged
    {
      // The read size comes from the type's marshalled size, for example 4 bytes for float or uint
      // and 2 for ushort.
      var size = Marshal.SizeOf<TData>();
      return ConvertTo<TData>(ReadDB<byte>(numDB, offset, size).ToArray());
    }

    /// <summary>
    /// This is an iterator, so the argument checks and the network read run only when the result is
    /// first enumerated. Callers use ToArray to force the read and to surface exceptions at that
    /// point.
    /// </summary>
    public IEnumerable<TData> ReadDB<TData>(int numDB, int offset, int count)
    {
      if (numDB < 0)
        throw new ArgumentOutOfRangeException("numDB");
      if (offset < 0)
        throw new ArgumentOutOfRangeException("offset");
      if (count <= 0)
        throw new ArgumentOutOfRangeException("count");

      var itemSize = Marshal.SizeOf<TData>();

      var buffer = new byte[count * itemSize];

      // One request fetches count × itemSize bytes starting at offset; -1 and any short read both
      // throw before anything is yielded.
      int nCountRead = MtClient.Mt_ReadDBS(count * itemSize, numDB, 0, offset, socketHandle, ref buffer);

      if (nCountRead == -1)
        throw new Exception("Erreur de lecture");
      else if (nCountRead < count * itemSize)
        throw new Exception("Tout bizarre");

      // Decodes one item every itemSize bytes; for ushort with count 2, the items come from bytes
      // 0–1 and 2–3.
      for (int i = 0; i < count * itemSize; i += itemSize)
        yield return ConvertTo<TData>(buffer, i);
    }

    public string ReadCurrentProcess(int numDB, int offset)
    {
      return ReadDBString(numDB, offset, 12);
    }

    public delegate void WriteLog(LogEventType type, string message = "", string value = "");

    /// <summary>
    /// Scans DBs 0–254 at offsets 0–511 one byte per request and builds a text table. The first
    /// line is "|0|1|…|254", followed by one line per DB of the form "number|v0|v1|…". A value is
    /// the byte read, -3 when the read threw, or -2 when it was skipped.
    /// </summary>
    public string DumpMemory(WriteLog writeLog, CancelRequired cancelRequired)
    {
      // Counts failed reads across the whole scan and is not reset per DB. Once it reaches 10, all
      // remaining cells are recorded as -2 without a request. A cancellation sets it to 99 to the
      // same effect.
      int errCnt = 0;

      Dictionary<int, Dictionary<int, int>> dico = new Dictionary<int, Dictionary<int, int>>();
      for (int numDb = 0; numDb < 255; numDb++)
      {
        var dico2 = new Dictionary<int, int>();
        writeLog?.Invoke(LogEventType.Processing, "Processing DB: " + numDb);
        for (int i = 0; i < 512; i++)
        {
          int val = -2;
          if (cancelRequired != null && cancelRequired.Invoke())
            errCnt = 99;
          try
          {
            if (errCnt < 10)
              val = (int)ReadDB<byte>(numDb, i);
          }
          catch
          {
            val = -3;
          }

          dico2[i] = val;
          // Only failed reads (-3) count toward the limit; skipped cells (-2) do not.
          if (val < 0 && val != -2)
            errCnt++;
        }

        dico[numDb] = dico2;
      }

      List<string> bradavan = new List<string>();
      var sResult = string.Empty;
      try
      {
        for (int j = 0; j < 255; j++)
        {
          sResult += "|" + j;
          bradavan.Add(j + "|" + string.Join("|", dico[j].Select(x => x.Value).ToArray()) + Environment.NewLine);
        }
      }
      catch (Exception)
      {
      }

      return sResult + Environment.NewLine + string.Join("", bradavan.ToArray());
    }

    /// <summary>
    /// Returns the two bytes at offsets 0 and 1 of DB 6. Any failure yields (0, 0), which callers
    /// cannot tell apart from a real zero pair.
    /// </summary>
    public KeyValuePair<int, int> ReadAlarm()
    {
      try
      {
        var result = ReadDB<byte>(6, 0, 2).ToArray();

        return new KeyValuePair<int, int>(result[0], result[1]);
      }
      catch
      {
        return new KeyValuePair<int, int>(0, 0);
      }
    }

    public KeyValuePair<int, int> ReadMessage()
    {
      KeyValuePair<int, int> kvp;
      try
      {
        // Two ushorts from DB 7, offsets 0–1 and 2–3; errors and short results fall back to (0,
        // 0).
        var result = ReadDB<ushort>(7, 0, 2).ToArray();

        if (result == null || result.Length <= 1)
          kvp = new KeyValuePair<int, int>(0, 0);
        else
          kvp = new KeyValuePair<int, int>(result[0], result[1]);
      }
      catch
      {
        kvp = new KeyValuePair<int, int>(0, 0);
      }

      return kvp;
    }

    public string ReadTang()
    {
      // The byte at DB 109 offset 0. A defined TangEnum value returns its description; any other
      // value returns a text containing the raw number.
      int tang = ReadDB<byte>(109, 0);

      if (Enum.IsDefined(typeof(TangEnum), tang))
        return ((TangEnum)tang).GetDescription();
      else return "Tang inconnu :" + tang;
    }

    public TangEnum ReadTangEnum()
    {
      // Same byte as ReadTang, but undefined values map to TangEnum.Unknow instead of text.
      int tang = ReadDB<byte>(109, 0);

      if (Enum.IsDefined(typeof(TangEnum), tang))
        return (TangEnum)tang;
      else return TangEnum.Unknow;
    }

    public bool IsPlateNestingWs()
    {
      var tang = ReadTangEnum();

      // True for exactly the four listed TangEnum values; every other value, including Unknow,
      // gives false.
      switch (tang)
      {
        case TangEnum.Lochung_Vertikal_4_TB:
        case TangEnum.Lochung_Vertikal_Links_TB:
        case TangEnum.Lochung_Horizontal_3_TB:
        case TangEnum.Lochung_Horizontal_Links_3_TB:
          return true;

        default:
          return false;
      }
    }

    public string ReadTipo()
    {
      // The byte at DB 109 offset 1 selects a translated label. Values 2 and 4 share one label,
      // and any value above 4 returns the raw number after a prefix.
      var tipo = ReadDB<byte>(109, 1);

      switch (tipo)
      {
        case 1: return ValvoNia.Base.Traduction.TradWord("Чертеж");
        case 3: return ValvoNia.Base.Traduction.TradWord("Конструкция");
        case 0: return ValvoNia.Base.Traduction.TradWord("Раскрой");
        case 2:
        case 4: return ValvoNia.Base.Traduction.TradWord("КЗС");
        default: return "Тип: " + tipo.ToString();
      }
    }

    public BarInfo ReadBarInfo()
    {
      BarInfo info = default(BarInfo);

      // One 124-byte read from DB 32 starting at offset 52. The field offsets below are relative
      // to that start, so the profile is at absolute 108 and the material ends exactly at byte 124
      // of the buffer.
      var result = ReadDB<byte>(32, HANDLING_TYPE, 124).ToArray();

      info.BarLength = ConvertTo<float>(result, 0);
      info.Profile = ConvertTo<string>(result, 56, 33);
      info.Material = ConvertTo<string>(result, 91, 33);

      return info;
    }

    public ProductionInfo ReadCurrentProductionInfo()
    {
      ProductionInfo info = default(ProductionInfo);

      // 145 bytes from DB 36 at offset 162: four 33-byte strings (132 bytes) followed by a 13-byte
      // bundle, filling the buffer exactly.
      var result = ReadDB<byte>(36, 162, 145).ToArray();

      info.Project = ConvertTo<string>(result, 0, 33);
      info.Assembly = ConvertTo<string>(result, 33, 33);
      info.Drawing = ConvertTo<string>(result, 66, 33);
      info.Part = ConvertTo<string>(result, 99, 33);
      info.Bundle = ConvertTo<string>(result, 132, 13);

      return info;
    }

    public SawInfo ReadSawInfo()
    {
      SawInfo info = default(SawInfo);

      // 36 bytes from DB 37 starting at offset 4. The offsets below are relative to the buffer, in
      // the order rotation 0, feedrate 4, alarm limit 8, life 12, max life 16 and forward speed
      // 32.
      var result = ReadDB<byte>(37, 4, 36).ToArray();

      info.FeedrateSpeed = ConvertTo<float>(result, 4);
      info.BladeRotationSpeed = ConvertTo<float>(result, 0);
      info.BladeForwardSpeed = ConvertTo<float>(result, 32);
      info.Life = ConvertTo<uint>(result, 12);
      info.MaxLife = ConvertTo<uint>(result, 16);
      info.AlarmLimit = ConvertTo<uint>(result, 8);

      return info;
    }

    public float ReadCapacity()
    {
      return ReadDB<float>(31, 12);
    }

    public int ReadCurrentPiece()
    {
      // The ushort at DB 36 offset 20, widened to int; ReadTotalPieces reads the next ushort at
      // offset 22.
      return ReadDB<ushort>(36, 20);
    }

    public int ReadTotalPieces()
    {
      return ReadDB<ushort>(36, 22);
    }

    public float ReadRealLength()
    {
      return ReadDB<float>(32, 40);
    }

    public float ReadInitialLength()
    {
      return ReadDB<float>(32, 52);
    }

    public int ReadCNW()
    {
      return ReadDB<uint>(36, 40).ToInt32(0);
    }

    public static string PatchProfileName(string profileName, Unite unit)
    {
      // A null name stays null. Only names starting with the prefix, compared case-insensitively
      // with the invariant culture, and only in metric units, lose their first character; all
      // other names are returned unchanged.
      bool? isBombe = profileName?.StartsWith("[С]", StringComparison.InvariantCultureIgnoreCase);
      if (isBombe != null && (bool)isBombe && unit == Unite.Metric)
      {
        return profileName.Substring(1);
      }
      return profileName;
    }

    /// <summary>
    /// Lazy iterator: the entry count is the byte at offset 0 of numDB, and no entries are produced
    /// when it is 0. The two block reads then run once, on first enumeration. Each field of entry i
    /// is read from its array base plus i times the field's width, so for i = 2 the length comes
    /// from 256 + 8 = 264 and the name from 1276 + 66 = 1342.
    /// </summary>
    public IEnumerable<HandlingElement> ReadHandlingElements(int numDB, Unite unit)
    {
      var number = (byte)ReadDB<byte>(numDB, 0);

      if (number <= 0)
        yield break;

      // Reads the first block up to the end of the CNW array (5264 + 204 = 5468 bytes) and the
      // second block, from numDB + 10, up to the end of the Custom5 array (8772 + 204 = 8976
      // bytes).
      var buffer1 = ReadDB<byte>(numDB, 0, HANDLING_CNW + 51 * 4).ToArray();
      var buffer2 = ReadDB<byte>(numDB + 10, 0, HANDLING_CUSTOM5 + 51 * 4).ToArray();

      for (int i = 0; i < number; i++)
      {
        var handlingElement = new HandlingElement();

        handlingElement.Index = i;
        // Statuses start at byte 1, right after the entry-count byte at offset 0.
        handlingElement.Status = ConvertTo<byte>(buffer1, 1 + i);
        handlingElement.Type = ConvertTo<byte>(buffer1, HANDLING_TYPE + i);
        handlingElement.ProgarlaVel = ConvertTo<char>(buffer1, HANDLING_PROGARLAVEL + i);
        handlingElement.Length = ConvertTo<float>(buffer1, HANDLING_LENGTH + i * 4);
        handlingElement.Width = ConvertTo<float>(buffer1, HANDLING_WIDTH + i * 4);
        handlingElement.Height = ConvertTo<float>(buffer1, HANDLING_HEIGHT + i * 4);
        handlingElement.PosLongitudinal = ConvertTo<float>(buffer1, HANDLING_POSL + i * 4);
        handlingElement.PosTransversal = ConvertTo<float>(buffer1, HANDLING_POST + i * 4);
        handlingElement.Name = ConvertTo<string>(buffer1, HANDLING_NAME + i * 33, 33);
        handlingElement.Alignment = ConvertTo<byte>(buffer1, HANDLING_ALIGN + i);
        handlingElement.Package = ConvertTo<byte>(buffer1, HANDLING_PACK + i);
        handlingElement.StartAngle = ConvertTo<float>(buffer1, HANDLING_STARTANGLE + i * 4);
        handlingElement.EndAngle = ConvertTo<float>(buffer1, HANDLING_ENDANGLE + i * 4);
        handlingElement.Profile = PatchProfileName(ConvertTo<string>(buffer1, HANDLING_PROFILE + i * 33, 33), unit);
        handlingElement.Cnw = ConvertTo<uint>(buffer1, HANDLING_CNW + i * 4);

        handlingElement.Project = ConvertTo<string>(buffer2, 0 + i * 33, 33);
        handlingElement.Drawing = ConvertTo<string>(buffer2, 1683 + i * 33, 33);
        handlingElement.Assembly = ConvertTo<string>(buffer2, 3366 + i * 33, 33);
        handlingElement.Part = ConvertTo<string>(buffer2, 5049 + i * 33, 33);
        handlingElement.Lot = ConvertTo<string>(buffer2, 6732 + i * 13, 13);
        handlingElement.PieceNumber = ConvertTo<ushort>(buffer2, 7548 + i * 2);
        handlingElement.TotalPieces = ConvertTo<ushort>(buffer2, 7650 + i * 2);

        handlingElement.Custom1 = ConvertTo<float>(buffer2, 7752 + i * 4);
        handlingElement.Custom2 = ConvertTo<float>(buffer2, 7956 + i * 4);
        handlingElement.Custom3 = ConvertTo<float>(buffer2, 8160 + i * 4);
        handlingElement.Custom4 = ConvertTo<float>(buffer2, 8568 + i * 4);
        handlingElement.Custom5 = ConvertTo<float>(buffer2, 8772 + i * 4);
        handlingElement.Custom6 = ConvertTo<ushort>(buffer2, 8364 + i * 4);

        yield return handlingElement;
      }
    }

    /// <summary>
    /// Writes one float at HANDLING_CUSTOM1 + indice × 4 and returns MtClient's result code
    /// unchanged. numDB is used as given, without the + 10 shift that ReadHandlingElements applies
    /// when reading these fields. The other WriteHandlingCustom methods differ only in their base
    /// offset.
    /// </summary>
    public int WriteHandlingCustom1(int numDB, int indice, float val)
    {
      return MtClient.Mt_WriteDB_Float(numDB, HANDLING_CUSTOM1 + indice * 4, val, socketHandle);
    }

    public int WriteHandlingCustom2(int numDB, int indice, float val)
    {
      return MtClient.Mt_WriteDB_Float(numDB, HANDLING_CUSTOM2 + indice * 4, val, socketHandle);
    }

    public int WriteHandlingCustom3(int numDB, int indice, float val)
    {
      return MtClient.Mt_WriteDB_Float(numDB, HANDLING_CUSTOM3 + indice * 4, val, socketHandle);
    }

    public int WriteHandlingCustom4(int numDB, int indice, float val)
    {
      return MtClient.Mt_WriteDB_Float(numDB, HANDLING_CUSTOM4 + indice * 4, val, socketHandle);
    }

    public int WriteHandlingCustom5(int numDB, int indice, float val)
    {
      return MtClient.Mt_WriteDB_Float(numDB, HANDLING_CUSTOM5 + indice * 4, val, socketHandle);
    }

    #endregion ============ Requêtes ============
  }
}
