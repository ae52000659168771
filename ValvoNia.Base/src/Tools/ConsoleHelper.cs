/*
 * Gives the process a console. AttachConsoleWindow tries to join the parent process's console and
 * calls ShowConsoleWindow if that fails. ShowConsoleWindow shows an existing console window;
 * otherwise it allocates a new console. When no debugger is attached, it then reopens CONOUT$ and
 * CONIN$ and points the standard handles and Console.Out and Console.In at them, so Console output
 * and input use the new window. HideConsoleWindow hides whatever window GetConsoleWindow returns.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace ValvoNia.Base.Tools
{
    public static class ConsoleHelper
    {
        /// <summary>
        /// -1 is the value AttachConsole takes to mean the parent process; the same value is also
        /// compared with CreateFile results as the invalid-handle return.
        /// </summary>
        private const int AttachParrentProcesss = -1;

        /// <summary>
        /// 附加父进程的控制台
        /// </summary>
        /// <returns></returns>
        public static bool AttachConsoleWindow()
        {
            // On a false return, a console is still shown or created, yet the method reports
            // false.
            bool ret = WinApi.AttachConsole(AttachParrentProcesss);

            if (!ret)
            {
                ShowConsoleWindow();
            }

            return ret;
        }

        /// <summary>
        /// 显示控制台窗口
        /// </summary>
        public static void ShowConsoleWindow()
        {
            IntPtr handle = WinApi.GetConsoleWindow();

            if (handle == IntPtr.Zero)
            {
                // If allocation fails, nothing more is done and no error is raised.
                if (WinApi.AllocConsole())
                {
                    if (!System.Diagnostics.Debugger.IsAttached)
                    {
                        IntPtr stdOutHandle = WinApi.CreateFile("CONOUT$",
                            WinApi.DesiredAccess.GenericRead
                            | WinApi.DesiredAccess.GenericWrite,
                            FileShare.ReadWrite,
                            0,
                            FileMode.Open,
                            FileAttributes.Normal,
                            0);

                        // A failed open raises a Win32Exception built from
                        // Marshal.GetLastWin32Error.
                        if (stdOutHandle == new IntPtr(AttachParrentProcesss))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }

                        if (!WinApi.SetStdHandle(WinApi.StdHandle.Output, stdOutHandle))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }

                        // AutoFlush makes each write reach the console at once instead of waiting
                        // in the writer's buffer.
                        Console.SetOut(new StreamWriter(Console.OpenStandardOutput())
                        {
                            AutoFlush = true
                        });

                        IntPtr stdInHanle = WinApi.CreateFile("CONIN$",
                            WinApi.DesiredAccess.GenericRead
                            | WinApi.DesiredAccess.GenericWrite,
                            FileShare.ReadWrite,
                            0,
                            FileMode.Open,
                            FileAttributes.Normal,
                            0);

                        if (stdInHanle == new IntPtr(AttachParrentProcesss))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }

                        if (!WinApi.SetStdHandle(WinApi.StdHandle.Input, stdInHanle))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }

                        Console.SetIn(new StreamReader(Console.OpenStandardInput()));
                    }
                    else
                    {
                        //设置窗口大小
                        Console.SetWindowSize(
                            Console.LargestWindowWidth < 180
                            ? Console.LargestWindowWidth
                            : 180,
                            Console.LargestWindowHeight < 60
                            ? Console.LargestWindowHeight
                            : 60);

                        // The window has already been capped at 180 by 60 cells, or less if the
                        // screen is smaller; the buffer keeps the same width cap with 3000 lines
                        // of scrollback.
                        Console.SetBufferSize(
                            Console.LargestWindowWidth < 180
                            ? Console.LargestWindowWidth
                            : 180,
                            3000);
                    }
                }
            }
            else
            {
                // An existing console window is only made visible; no handles or streams are
                // rebound.
                WinApi.ShowWindow(handle, WinApi.ShowWindowCommands.Show);
            }
        }

        /// <summary>
        /// 隐藏控制台窗口
        /// </summary>
        public static void HideConsoleWindow()
        {
            WinApi.ShowWindow(WinApi.GetConsoleWindow(), WinApi.ShowWindowCommands.Hide);
        }
    }
}
