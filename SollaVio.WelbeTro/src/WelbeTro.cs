/*
 * Sends an XML request string to a handler and returns the handler's XML reply through a
 * COM-visible interface, by one of three routes: a helper process reached over named pipes, an
 * HTTP POST, or a TLS connection over TCP. For the pipe route, each call first makes sure a helper
 * executable is running and was given two fresh pipe names. One background thread serves this
 * side's pipe and records the helper's "ready" message. A second background thread pings the
 * helper's pipe every second and clears the pipe state when the reply is wrong, so the next call
 * starts a new helper. All shared pipe state is static and guarded by one lock. Caught exceptions
 * come back as an XML document with an XMLError element rather than being thrown.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Threading;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;

namespace SollaVio.WelbeTro
{
  /// <summary>
  /// Each request method takes the request XML as a string and returns the reply as a string.
  /// </summary>
  [Guid("C961E53C-76E1-415F-BB2E-64469D29CDD3")]
  public interface IWelbeTro
  {
    string SollaVioXML(string xmlRequest);
    string SollaVioXML_RedirectToWindow(Int64 windowHandle, string xmlRequest);
    string SollaVioXML_HTTP(string url, string xmlRequest);
    string SollaVioXML_TCP(string ipAddress, Int64 port, string xmlRequest);
    void   SetSollaVioPrgmFilesDirectory(string sollaVioPrgmFilesDirectory);
    void   SetFileOutputDirectory(string fileOutputDirectory);
  }

  [Guid("8BFADD9C-0EF5-4E58-BE08-1E35988DEC8C")]
  public class WelbeTro : SollaVio.WelbeTro.IWelbeTro
  {
    /// <summary>
    /// Guards every static field below; the launch code, both background threads and the directory
    /// setter take it.
    /// </summary>
    static private object   threadLock = new object();
    /// <summary>
    /// Empty means the helper's folder is looked up in the registry and then in two fixed install
    /// paths.
    /// </summary>
    static private string   sollaVioPrgmFilesDir = "";
    /// <summary>
    /// Name of the pipe the helper serves, which this process connects to as a client; empty means
    /// no helper is active, and the still-alive thread then sends nothing.
    /// </summary>
    static private string   clientPipeName = "";
    static private Thread   clientStillAliveThread = null;
    /// <summary>
    /// True while the launch code waits for "ready", so the still-alive thread does not ping a
    /// helper that is still starting.
    /// </summary>
    static private bool     waitingForServerReady = false;
    static private bool     serverReceivedReady = false;
    static private string   serverPipeName = "";
    /// <summary>
    /// A non-null value marks the helper as already launched, and the launch code then returns at
    /// once.
    /// </summary>
    static private NamedPipeServerStream serverPipe = null;
    /// <summary>
    /// Started once per process and reused across relaunches; it polls serverPipe rather than being
    /// handed a pipe.
    /// </summary>
    static private Thread   serverPipeThread = null;
    private string          fileOutputDirectory = "";

    /// <summary>
    /// Leaves errorMessage empty on success or sets it to the exception message. If "ready" does
    /// not arrive within the wait, it still returns with an empty message.
    /// </summary>
    private static void launchNamedPipeRedirectApplication(out string errorMessage)
    {
      string prgmFilesDir, prgmFileDirFromReg;
      RegistryKey regKey;

      errorMessage = "";

      try  {
        lock (threadLock) {
          if (serverPipe != null)
            return;
          // New GUID names on every launch keep a new helper's pipes apart from those of any
          // earlier helper.
          clientPipeName = Guid.NewGuid().ToString();
          serverReceivedReady = false;
          serverPipeName = Guid.NewGuid().ToString();
          // Created before the helper starts so that the helper has a pipe to connect to when it
          // sends "ready".
          serverPipe = new NamedPipeServerStream(serverPipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte,
                                                 PipeOptions.Asynchronous);
          if (serverPipeThread == null) {
            serverPipeThread = new Thread(processServerPipeThread);
            serverPipeThread.IsBackground = true;
            serverPipeThread.Start();
          }
          prgmFilesDir = "";
          if (sollaVioPrgmFilesDir.Length > 0)
            prgmFilesDir = sollaVioPrgmFilesDir;
          else {
            prgmFileDirFromReg = "";
            // The 64-bit registry view is tried first, then the Wow6432Node view.
            regKey = Registry.LocalMachine.OpenSubKey("Software\\SollaVio\\Program Files");
            if (regKey == null)
              regKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaVio\\Program Files");
            if (regKey != null)
              using (regKey) {
                Object regValue = regKey.GetValue("Install Directory");
                if (regValue != null)
                  prgmFileDirFromReg = regValue.ToString();
              }
            // The registry folder is used only if the executable exists there. If no candidate
            // matches, prgmFilesDir stays empty and the bare executable name is started.
            if (prgmFileDirFromReg != null && prgmFileDirFromReg.Length > 0 &&
                File.Exists(prgmFileDirFromReg + "\\WelbeTroRedirect.exe"))
              prgmFilesDir = prgmFileDirFromReg;
            else if (File.Exists("C:\\Program Files (x86)\\SollaVio LLC\\SollaVio\\WelbeTroRedirect.exe"))
              prgmFilesDir = "C:\\Program Files (x86)\\SollaVio LLC\\SollaVio";
            else if (File.Exists("C:\\Program Files\\SollaVio LLC\\SollaVio\\WelbeTroRedirect.exe"))
              prgmFilesDir = "C:\\Program Files\\SollaVio LLC\\SollaVio";
          }
          if (prgmFilesDir.Length > 0)
            prgmFilesDir += "\\";
          ProcessStartInfo procStartInfo = new ProcessStartInfo();
          procStartInfo.FileName = prgmFilesDir + "WelbeTroRedirect.exe";
          // Server pipe name first, then client pipe name, each in quotes, e.g. "<server-guid>"
          // "<client-guid>".
          procStartInfo.Arguments = "\"" + serverPipeName + "\" \"" + clientPipeName + "\"";
          procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
          Process.Start(procStartInfo);
          // Set inside the same lock as the launch, so the still-alive thread cannot run between
          // the start and the wait.
          waitingForServerReady = true;
        }

        bool isStillWaiting = true;
        int  sleepWaitMsec;
        // Polls every 10 ms for up to 60000 ms in total. The lock is taken only briefly on each
        // poll so that the server thread can set serverReceivedReady.
        for (sleepWaitMsec = 0; isStillWaiting && sleepWaitMsec < 60000; sleepWaitMsec += 10) {
          lock (threadLock) {
            isStillWaiting = !serverReceivedReady;
          }
          if (isStillWaiting)
            Thread.Sleep(10);
        }

        lock (threadLock) {
          // Cleared whether or not "ready" arrived, which re-enables the still-alive pings.
          waitingForServerReady = false;
          if (clientStillAliveThread == null) {
            clientStillAliveThread = new Thread(processClientStillAliveThread);
            clientStillAliveThread.IsBackground = true;
            clientStillAliveThread.Start();
          }
        }
      }
      catch (Exception ex) {
        // Resetting the names and the pipe makes the next request attempt a fresh launch.
        lock (threadLock) {
          clientPipeName = serverPipeName = "";
          if (serverPipe != null) {
            serverPipe.Close();
            serverPipe = null;
          }
        }
        errorMessage = ex.Message;
      }
    }

    /// <summary>
    /// Builds SollaVioXMLResponse/XMLError with the message as a text node, so markup characters in
    /// the message are escaped.
    /// </summary>
    private static string getXMLErrorResponse(string errorMessage)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
      XmlElement xmlResponse = xmlDoc.CreateElement("SollaVioXMLResponse");
      xmlDoc.AppendChild(xmlResponse);
      XmlElement xmlError = xmlDoc.CreateElement("XMLError");
      xmlResponse.AppendChild(xmlError);
      xmlError.AppendChild(xmlDoc.CreateTextNode(errorMessage));
      return xmlDoc.InnerXml;
    }

    /// <summary>
    /// Opens a new client connection per message, with a 10 ms timeout per attempt. It retries only
    /// while the last Win32 error is 121 or 231; any other failure returns "" with nothing sent.
    /// </summary>
    private static string sendClientPipeMessage(string message)
    {
      NamedPipeClientStream clientPipe = new NamedPipeClientStream(".", clientPipeName, PipeDirection.InOut,
                                                                   PipeOptions.None);
      int lastWin32Error = 0;
      do {
        try {
          clientPipe.Connect(10);
        }
        catch (System.Exception) {
          // gracefully ignore exception -- error gets reported as if stream is just not connected
        }
        if (!clientPipe.IsConnected) {
          lastWin32Error = Marshal.GetLastWin32Error();
          if (lastWin32Error == 121 || lastWin32Error == 231)
            Thread.Sleep(10);
        }
      } while (!clientPipe.IsConnected && (lastWin32Error == 121 || lastWin32Error == 231));
      if (!clientPipe.IsConnected)
        return "";
      // One length-prefixed write followed by one read; the helper's reply to this message is the
      // return value.
      StreamIO clientIO = new StreamIO(clientPipe);
      clientIO.WriteString(message);
      return clientIO.ReadString();
    }

    /// <summary>
    /// The lock is held for the whole ping round trip, so launches and the server thread wait until
    /// it ends.
    /// </summary>
    private static void processClientStillAliveThread()
    {
      string response;
      while (true) {
        try {
          Thread.Sleep(1000);
          lock (threadLock) {
            if (clientPipeName.Length > 0 && !waitingForServerReady) {
              response = sendClientPipeMessage("still-alive");
              // An empty reply, as from a failed connection, also counts as a failure and tears
              // the state down.
              if (response != "still-alive") {
                clientPipeName = serverPipeName = "";
                serverPipe.Close();
                serverPipe = null;
              }
            }
          }
        }
        catch (System.Exception) {
          // gracefully ignore exception
        }
      }
    }

    /// <summary>
    /// Serves one message per connection and then disconnects, so the same pipe instance can accept
    /// the next connection.
    /// </summary>
    private static void processServerPipeThread()
    {
      StreamIO serverIO;
      string   clientMessage, reply;
      while (true) {
        try {
          if (serverPipe == null)
            Thread.Sleep(100);
          else {
            // Called outside the lock so other threads can work while it blocks; an exception here
            // is swallowed and the loop continues.
            serverPipe.WaitForConnection();

            lock (threadLock) {
              try {
                serverIO = new StreamIO(serverPipe);
                clientMessage = serverIO.ReadString();
                reply = "";
                // "still-alive" and "ready" are echoed back, and any other message gets an empty
                // reply.
                if (clientMessage == "still-alive")
                  reply = clientMessage;
                else if (clientMessage == "ready") {
                  serverReceivedReady = true;
                  reply = clientMessage;
                }
                serverIO.WriteString(reply);
              }
              catch (System.Exception) {
                // gracefully ignore exception
              }
            }
          }

          lock (threadLock) {
            if (serverPipe != null) {
              serverPipe.Flush();
              // Disconnect frees the single allowed instance for the helper's next connection.
              serverPipe.Disconnect();
            }
          }
        }
        catch (System.Exception) {
          // gracefully ignore exception
        }
      }
    }

    string SollaVio.WelbeTro.IWelbeTro.SollaVioXML(string xmlRequest)
    {
      string errorMessage = "";

      launchNamedPipeRedirectApplication(out errorMessage);
      if (errorMessage.Length > 0)
        return getXMLErrorResponse(errorMessage);

      try {
        // The helper receives the request after an "execute:" prefix.
        return sendClientPipeMessage("execute:" + xmlRequest);
      }
      catch (System.Exception ex) {
        return getXMLErrorResponse(ex.Message);
      }
    }

    string SollaVio.WelbeTro.IWelbeTro.SollaVioXML_RedirectToWindow(long windowHandle, string xmlRequest)
    {
      string errorMessage = "";

      launchNamedPipeRedirectApplication(out errorMessage);
      if (errorMessage.Length > 0)
        return getXMLErrorResponse(errorMessage);

      try {
        // The handle is written as decimal text and separated from the XML by a tab, e.g.
        // "redirect:1234\t<xml...>".
        return sendClientPipeMessage("redirect:" + Convert.ToString(windowHandle) + "\t" + xmlRequest);
      }
      catch (System.Exception ex) {
        return getXMLErrorResponse(ex.Message);
      } 
    }

    string SollaVio.WelbeTro.IWelbeTro.SollaVioXML_HTTP(string url, string xmlRequest)
    {
      string response = "";

      try {
        WebClient oweb = new WebClient();

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xmlRequest);
        // Framed as 64 zero bytes, a 10-digit ASCII decimal body length, then the UTF-8 body.
        byte[] formattedRequest = new byte[bytes.Length + 74];
        int    i;

        for (i = 0; i < 64; i++)
          formattedRequest[i] = 0;
        int remainderToShow = bytes.Length;
        // Fills the digits right to left: a 1234-byte body gives "0000001234" in bytes 64 to 73.
        for (i = 9; i >= 0; i--) {
          int digit = remainderToShow % 10;
          remainderToShow = (remainderToShow - digit) / 10;
          formattedRequest[64 + i] = (byte) (48 + digit);
        }
        for (i = 0; i < bytes.Length; i++)
          formattedRequest[74 + i] = bytes[i];

        // The framed bytes are Base64-encoded and sent as the formatted-request form field.
        string requestStr = "formatted-request=" + Convert.ToBase64String(formattedRequest);

        byte[] bytes2 = Encoding.UTF8.GetBytes(requestStr);

        HttpWebRequest oRequest = (HttpWebRequest) WebRequest.Create(url);
        oRequest.Method = "POST";
        oRequest.UserAgent = "WelbeTro";
        oRequest.ContentType = "application/x-www-form-urlencoded";
        oRequest.ContentLength = bytes2.Length;
        Stream oRequestStream = oRequest.GetRequestStream();
        oRequestStream.Write(bytes2, 0, bytes2.Length);
        oRequestStream.Close();
        WebResponse oWebResponse = oRequest.GetResponse();
        Stream oWebResponseStream = oWebResponse.GetResponseStream();
        byte[] bytes3 = new byte[74];

        // The reply uses the same framing, and its length is taken from bytes 64 to 73 as decimal
        // text.
        oWebResponseStream.Read(bytes3, 0, 74);
        try {
          // Non-numeric length text throws, and the inner catch turns that into a "Received
          // invalid response" error.
          int    responseBytes = Convert.ToInt32(System.Text.Encoding.UTF8.GetString(bytes3, 64, 10));
          byte[] responseData = new byte[responseBytes];
          int    responseBytesRead = 0, responseBytesReadThisLoop = 0;
          // Reads until the stated length is reached or the stream ends; on an early end the rest
          // of the buffer stays zero and is decoded as it is.
          do {
            responseBytesReadThisLoop = oWebResponseStream.Read(responseData, responseBytesRead,
                                                                responseBytes - responseBytesRead);
            responseBytesRead += responseBytesReadThisLoop;
          } while (responseBytesReadThisLoop > 0 && responseBytesRead < responseBytes);
          response = Encoding.UTF8.GetString(responseData);
        }
        catch (System.Exception ex) {
          response = getXMLErrorResponse("Received invalid response from server: " + ex.Message);
        }
      }
      catch (System.Exception ex) {
        response = getXMLErrorResponse(ex.Message);
      }
      return response;
    }

    static private bool validateServerCertificate(object sender, X509Certificate certificate, X509Chain chain,
                                                  SslPolicyErrors sslPolicyErrors)
    {
      return true;
    }

    string SollaVio.WelbeTro.IWelbeTro.SollaVioXML_TCP(string ipAddress, Int64 port, string xmlRequest)
    {
      string response;

      try {
        // A port that does not fit in an int throws OverflowException, which the outer catch turns
        // into an XMLError reply.
        TcpClient tcpClient = new TcpClient(ipAddress, Convert.ToInt32(port));
        SslStream sslStream = new SslStream(tcpClient.GetStream(), false, validateServerCertificate);
        // The target host name is empty, and the certificate decision is left to
        // validateServerCertificate.
        sslStream.AuthenticateAsClient("");

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xmlRequest);
        byte[] formattedRequest = new byte[bytes.Length + 74];
        int    i;

        for (i = 0; i < 64; i++)
          formattedRequest[i] = 0;
        int remainderToShow = bytes.Length;
        for (i = 9; i >= 0; i--) {
          int digit = remainderToShow % 10;
          remainderToShow = (remainderToShow - digit) / 10;
          formattedRequest[64 + i] = (byte) (48 + digit);
        }
        for (i = 0; i < bytes.Length; i++)
          formattedRequest[74 + i] = bytes[i];

        // Same 74-byte framing as the HTTP route, written raw without Base64.
        sslStream.Write(formattedRequest, 0, formattedRequest.Length);
        sslStream.Flush();

        byte[] respBytes = new byte[74];
        sslStream.Read(respBytes, 0, 74);
        // The reply length is parsed from bytes 64 to 73 of the reply header, as on the HTTP
        // route.
        int    responseBytes = Convert.ToInt32(System.Text.Encoding.UTF8.GetString(respBytes, 64, 10));
        byte[] responseData = new byte[responseBytes];
        int    responseBytesRead = 0, responseBytesReadThisLoop = 0;
        do {
          responseBytesReadThisLoop = sslStream.Read(responseData, responseBytesRead,
                                                     responseBytes - responseBytesRead);
          responseBytesRead += responseBytesReadThisLoop;
        } while (responseBytesReadThisLoop > 0 && responseBytesRead < responseBytes);

        response = System.Text.Encoding.UTF8.GetString(responseData);

        tcpClient.Close();
      }
      catch (System.Exception ex) {
        response = getXMLErrorResponse(ex.Message);
      }

      return response;
    }

    void SollaVio.WelbeTro.IWelbeTro.SetSollaVioPrgmFilesDirectory(string sollaVioPrgmFilesDirectory)
    {
      lock (threadLock) {
        // Takes effect only at the next launch, since a running helper makes the launch code
        // return early.
        sollaVioPrgmFilesDir = sollaVioPrgmFilesDirectory;
      }
    }

    void SollaVio.WelbeTro.IWelbeTro.SetFileOutputDirectory(string fileOutputDirectory)
    {
      this.fileOutputDirectory = fileOutputDirectory;
    }
  }

  /// <summary>
  /// Frames each message as a 4-byte big-endian length followed by that many UTF-8 bytes.
  /// </summary>
  internal class StreamIO
  {
    private const int headerIntBytes = 4;
    private Stream     ioStream;
    private UTF8Encoding streamEncoding;

    public StreamIO(Stream ioStream)
    {
      this.ioStream = ioStream;
      streamEncoding = new UTF8Encoding();
    }

    public string ReadString()
    {
      int len = 0;
      // Builds the length big-endian: bytes 00 00 01 2C give 300. A first byte of 128 or more
      // overflows to a negative value and is rejected below, as are most end-of-stream cases,
      // where ReadByte returns -1.
      for (var i = 0; i < headerIntBytes; i++)
        len = len * 256 + ioStream.ReadByte();
      // Lengths above 104857600 bytes also yield an empty string without reading the body.
      if (len < 0 || len > 104857600)
        return "";
      try {
        byte[] inBuffer = new byte[len], readBuffer = new byte[len];
        int    totalBytesRead = 0, bytesRead = 0;
        do {
          bytesRead = ioStream.Read(readBuffer, 0, len - totalBytesRead);
          for (int i = 0; i < bytesRead; i++)
            inBuffer[totalBytesRead++] = readBuffer[i];
        } while (bytesRead > 0 && totalBytesRead < len);
        // If the stream ends early, the unfilled tail of the buffer is decoded as NUL characters.
        return streamEncoding.GetString(inBuffer);
      }
      catch (System.Exception) {
        return "";
      }
    }

    public void WriteString(string outString)
    {
      byte[] outBuffer = streamEncoding.GetBytes(outString);
      int    len = outBuffer.Length;
      byte[] headerBuffer = new byte[headerIntBytes];
      // Writes the length right to left: 300 becomes 00 00 01 2C, matching what ReadString
      // expects.
      for (var i = headerIntBytes - 1; i >= 0; i--) {
        headerBuffer[i] = (byte) (len % 256);
        len = len / 256;
      }
      ioStream.Write(headerBuffer, 0, headerBuffer.Length);
      ioStream.Write(outBuffer, 0, outBuffer.Length);
      // Flushing pushes the whole message to the peer before this side waits for a reply.
      ioStream.Flush();
    }
  }
}
