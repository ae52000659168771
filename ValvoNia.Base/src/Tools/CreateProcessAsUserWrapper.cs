/*
 * Starts a program inside an interactive user session. It lists the sessions on the local server
 * through WTS, skips any that are not active, and takes the user token of the first active session
 * it can get one for. It then starts the process with that token on the interactive desktop. The
 * loop ends after that single CreateProcessAsUser attempt, whether it succeeds or fails. Failures
 * for each session are kept as station-name/code pairs and turned into the result message when no
 * process id was obtained.
 */
namespace ValvoNia.Base.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    public static class CreateProcessAsUserWrapper
    {
        /// <summary>
        /// Members have no explicit values, so they number from 0 in this order to match the native
        /// state integers; reordering them would misread every session's State.
        /// </summary>
        private enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,        // User logged on to WinStation
            WTSConnected,    // WinStation connected to client
            WTSConnectQuery,    // In the process of connecting to client
            WTSShadow,        // Shadowing another WinStation
            WTSDisconnected,    // WinStation logged on without client
            WTSIdle,        // Waiting for client to connect
            WTSListen,        // WinStation is listening for connection
            WTSReset,        // WinStation is being reset
            WTSDown,        // WinStation is down due to error
            WTSInit,        // WinStation in initialization
        }

        /// <summary>
        /// Marshal.SizeOf of this layout is used as the stride when walking the native session
        /// array, so its fields and their order must stay as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct WTS_SESSION_INFO
        {
            public uint SessionID;
            public string pWinStationName;
            public WTS_CONNECTSTATE_CLASS State;
        }

        /// <summary>
        /// Only cb and lpDesktop are set before the call; every other field keeps its zero or null
        /// default.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX;
            public int dwY;
            public int dwXSize;
            public int dwYSize;
            public int dwXCountChars;
            public int dwYCountChars;
            public int dwFillAttribute;
            public int dwFlags;
            public short wShowWindow;
            public short cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        /// <summary>
        /// Receives a process handle and a thread handle that belong to this code and must be
        /// closed after a successful launch.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }

        private const int NoErrorProcessResult = 0;

        /// <summary>
        /// A zero server handle means the local server; on success the buffer holds count
        /// contiguous records and must be released with WTSFreeMemory.
        /// </summary>
        [DllImport("WTSAPI32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool WTSEnumerateSessions(
            IntPtr hServer,
            [MarshalAs(UnmanagedType.U4)] uint Reserved,
            [MarshalAs(UnmanagedType.U4)] uint Version,
            ref IntPtr ppSessionInfo,
            [MarshalAs(UnmanagedType.U4)] ref uint pCount);

        [DllImport("WTSAPI32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void WTSFreeMemory(IntPtr pMemory);

        [DllImport("WTSAPI32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr Token);

        /// <summary>
        /// When lpApplicationName is null, the program is taken from the first token of
        /// lpCommandLine, which is why paths with spaces must be quoted.
        /// </summary>
        [DllImport("ADVAPI32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool CreateProcessAsUser(
            IntPtr hToken,
            string lpApplicationName,
            string lpCommandLine,
            IntPtr lpProcessAttributes,
            IntPtr lpThreadAttributes,
            bool bInheritHandles,
            uint dwCreationFlags,
            string lpEnvironment,
            string lpCurrentDirectory,
            ref STARTUPINFO lpStartupInfo,
            out PROCESS_INFORMATION lpProcessInformation);

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hSnapshot);

        // If you only launch apps by their path (i.e. you don't pass 'commandLine):
        //      - If the app path contains spaces, you MUST wrap the path in quotation marks escaped with a back-slash (\") - e.g. \"C:\Program Files\MyApp.exe\"
        //      - OR you can simply pass the path to the 'commandLine variable escaped in quotation marks - e.g. "\"C:\Program Files\MyApp.exe\"" 
        public static CreateProcessAsUserResult LaunchProcess(string processPath, string commandLine = null)
        {
            // A ProcessId of 0 means nothing was launched, and the error summary at the end
            // depends on it.
            CreateProcessAsUserResult result = new CreateProcessAsUserResult();
            result.ProcessId = 0;

            IntPtr ppSessionInfo = IntPtr.Zero;
            uint count = 0;
            List< Tuple<string, ErrorCode> > errors = new List<Tuple<string, ErrorCode>>();
            if (WTSEnumerateSessions(
                IntPtr.Zero,
                0,
                1,
                ref ppSessionInfo,
                ref count))
            {
                int dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));

                // The cast to ulong lets the signed index be compared with the unsigned count
                // without a sign mismatch.
                for (int sessionInfo = 0; (ulong)sessionInfo < count; ++sessionInfo)
                {
                    // Record i lies at base + i * dataSize; for example, the third session (index
                    // 2) starts two record sizes past ppSessionInfo.
                    IntPtr currentSession = ppSessionInfo + sessionInfo * dataSize;
                    WTS_SESSION_INFO si = (WTS_SESSION_INFO)Marshal.PtrToStructure(currentSession, typeof(WTS_SESSION_INFO));

                    // Inactive sessions are recorded rather than silently skipped, so the message
                    // can report "No active sessions found" when that is the only kind of failure.
                    if (si.State != WTS_CONNECTSTATE_CLASS.WTSActive)
                    {
                        errors.Add(Tuple.Create(si.pWinStationName, ErrorCode.SessionNotActive));
                        continue;
                    }

                    IntPtr phUserToken = IntPtr.Zero;
                    if (!WTSQueryUserToken(si.SessionID, out phUserToken))
                    {
                        errors.Add(Tuple.Create(si.pWinStationName, ErrorCode.WTSQueryUserTokenFailed));
                        continue;
                    }

                    STARTUPINFO StartupInfo = new STARTUPINFO();
                    StartupInfo.cb = Marshal.SizeOf(typeof(STARTUPINFO));
                    // Places the new process on the interactive window station's default desktop,
                    // so the logged-on user can see its windows.
                    StartupInfo.lpDesktop = "winsta0\\default";
                    PROCESS_INFORMATION ProcessInfo;

                    // Example: processPath C:\App\a.exe and commandLine -x give "C:\App\a.exe" -x,
                    // with the application name set to null. This rewrite changes the parameters,
                    // but it runs at most once because both outcomes below break the loop.
                    if (!string.IsNullOrWhiteSpace(commandLine))
                    {
                        commandLine = "\"" + processPath + "\"" + " " + commandLine;
                        processPath = null;
                    }

                    // Handles are not inherited and the creation flags are zero; a null
                    // environment and a null directory make the child inherit the caller's
                    // environment and current directory.
                    if (!CreateProcessAsUser(phUserToken, processPath, commandLine, IntPtr.Zero, IntPtr.Zero, false, 0, null, null, ref StartupInfo, out ProcessInfo))
                    {
                        errors.Add(Tuple.Create(si.pWinStationName, ErrorCode.CreateProcessFailed));
                        CloseHandle(phUserToken);
                        // A failed launch ends the search, so no later session is tried.
                        break;
                    }

                    result.ProcessId = ProcessInfo.dwProcessId;
                    // The success message is tab-separated: station name, session id, process id.
                    result.Message = string.Format("LaunchProcess() - {0}	{1}	{2}", si.pWinStationName, si.SessionID, result.ProcessId);

                    // Closing these handles does not stop the child process; only its id is
                    // returned.
                    CloseHandle(ProcessInfo.hProcess);
                    CloseHandle(ProcessInfo.hThread);
                    CloseHandle(phUserToken);
                    break;
                }

                // Reached only when enumeration succeeded, so the buffer is freed exactly when it
                // was allocated.
                WTSFreeMemory(ppSessionInfo);
            }
            else
            {
                errors.Add(Tuple.Create("WTSEnumerateSessions()", ErrorCode.WTSEnumerateSessionsFailed));
            }

            // If enumeration reports zero sessions, errors stays empty and Message stays null.
            // After a successful launch, any earlier errors are discarded.
            if (result.ProcessId <= 0 && errors != null && errors.Count > 0)
            {
                if (errors.TrueForAll(err => err.Item2 == ErrorCode.SessionNotActive))
                {
                    result.Message = "No active sessions found";
                }
                else
                {
                    // Example output: A:SessionNotActive<tab>B:CreateProcessFailed.
                    result.Message = string.Join("	", errors.Select(err => string.Format("{0}:{1}", err.Item1, err.Item2)));
                }
            }

            return result;
        }
    }
}
