using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Tools;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Every lookup takes the first handle from WindowHandles, so the target depends on thread and
    /// enumeration order.
    /// </summary>
    public static class MessageHelper
    {
        /// <summary>
        /// Find the first window of the specified process and send the specified message to it
        /// </summary>
        /// <param name="p">The process to find the window for</param>
        /// <param name="msg">The integer code of the message to send</param>
        /// <returns>The return from the SendMessage function for the window and message</returns>
        public static IntPtr SendMessage(this Process p, uint msg)
        {
            IntPtr hwnd = IntPtr.Zero;
            return SendMessage(p, out hwnd, msg, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Find the first window of the specified process and send the specified message to it
        /// with the specified parameters
        /// </summary>
        /// <param name="p">The process to find the window for</param>
        /// <param name="msg">The integer code of the message to send</param>
        /// <param name="wParam">The WParam parameter to send to the window</param>
        /// <param name="lParam">The LParam parameter to send to the window</param>
        /// <returns>The return from the SendMessage function for the window and message</returns>
        public static IntPtr SendMessage(this Process p, uint msg, IntPtr wParam, IntPtr lParam)
        {
            IntPtr hwnd = IntPtr.Zero;
            return SendMessage(p, out hwnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Find the first window of the specified process and send the specified message to it
        /// with the specified parameters
        /// </summary>
        /// <param name="p">The process to find the window for</param>
        /// <param name="hwnd">Storage for the window handle</param>
        /// <param name="msg">The integer code of the message to send</param>
        /// <param name="wParam">The WParam parameter to send to the window</param>
        /// <param name="lParam">The LParam parameter to send to the window</param>
        /// <returns>The return from the SendMessage function for the window and message</returns>
        public static IntPtr SendMessage(this Process p, out IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            // The handle is stored before the check so callers receive IntPtr.Zero through hwnd
            // when the process has no thread windows.
            hwnd = p.WindowHandles().FirstOrDefault();
            if (hwnd != IntPtr.Zero)
            {
                // Both parameters are narrowed to int before the call, so a 64-bit value above the
                // int range throws OverflowException here.
                return (IntPtr)WinApi.SendMessage(hwnd, (int)msg, (int)wParam, (int)lParam);
            }

            // A zero result is also returned when no window exists, so callers cannot tell that
            // case from a zero reply without checking hwnd.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Find the first window of the specified process and post the specified message to it
        /// </summary>
        /// <param name="p">The process to find the window for</param>
        /// <param name="msg">The integer code of the message to send</param>
        /// <returns>The return from the PostMessage function for the window and message</returns>
        public static bool PostMessage(this Process p, uint msg)
        {
            // Posting needs both overloads below; this one passes zero for wParam and lParam.
            return p.PostMessage(msg, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Find the first window of the specified process and post the specified message to it
        /// with the specified parameters
        /// </summary>
        /// <param name="p">The process to find the window for</param>
        /// <param name="msg">The integer code of the message to send</param>
        /// <param name="wParam">The WParam parameter to send to the window</param>
        /// <param name="lParam">The LParam parameter to send to the window</param>
        /// <returns>The return from the PostMessage function for the window and message</returns>
        public static bool PostMessage(this Process p, uint msg, IntPtr wParam, IntPtr lParam)
        {
            // The found handle is discarded; use the out overload to learn which window received
            // the post.
            IntPtr hwnd = IntPtr.Zero;
            return p.PostMessage(out hwnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Find the first window of the specified process and post the specified message to it
        /// with the specified parameters
        /// </summary>
        /// <param name="p">The process to find the window for</param>
        /// <param name="hwnd">Storage for the window handle</param>
        /// <param name="msg">The integer code of the message to send</param>
        /// <param name="wParam">The WParam parameter to send to the window</param>
        /// <param name="lParam">The LParam parameter to send to the window</param>
        /// <returns>The return from the PostMessage function for the window and message</returns>
        public static bool PostMessage(this Process p, out IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            hwnd = p.WindowHandles().FirstOrDefault();
            // Short-circuits so PostMessage is never called with a zero handle; false means either
            // no window or a failed post.
            return hwnd != IntPtr.Zero && WinApi.PostMessage(hwnd, msg, (int)wParam, (int)lParam) != 0;
        }

        /// <summary>
        /// Post a message to the specified process' main thread
        /// </summary>
        /// <param name="p">The process whose main thread will be posted to</param>
        /// <param name="msg">The message to post</param>
        /// <param name="wParam">The WParam parameter to send</param>
        /// <param name="lParam">The LParam parameter to send</param>
        /// <param name="ensureTargetThreadHasWindow">If true, will attempt to find an owned window to retrieve its
        /// thread's ID to ensure that the posted message will be processed by that window. If false, just uses
        /// the process' main thread without trying to get a window for it.</param>
        /// <returns>Return value from call to PostThreadMessage</returns>
        public static bool PostThreadMessage(this Process p, uint msg, IntPtr wParam, IntPtr lParam, bool ensureTargetThreadHasWindow = true)
        {
            uint tid = 0;
            // The thread is taken from the window's owner, so the message reaches a thread that
            // owns a window.
            if (ensureTargetThreadHasWindow)
            {
                IntPtr hwnd = p.WindowHandles().FirstOrDefault();
                uint processId;
                if (hwnd != IntPtr.Zero)
                {
                    // The process id is required by the call but not used afterwards.
                    tid = WinApi.GetWindowThreadProcessId(hwnd, out processId);
                }
            }
            else
            {
                // Threads[0] is taken as the main thread; this throws if the collection is empty.
                tid = (uint)p.Threads[0].Id;
            }

            // A thread id of zero means no thread was found, and the post is skipped.
            return tid != 0 && WinApi.PostThreadMessage(tid, msg, wParam, lParam);
        }

        /// <summary>
        /// The list is built in full before returning, so a process with no windows yields an empty
        /// sequence, never null.
        /// </summary>
        public static IEnumerable<IntPtr> WindowHandles(this Process process)
        {
            List<IntPtr> handles = new List<IntPtr>();
            foreach (ProcessThread pT in process.Threads)
                WinApi.EnumThreadWindows((uint)pT.Id, delegate (IntPtr hWnd, IntPtr lParam)
                {
                    handles.Add(hWnd);
                    // Returning true keeps the enumeration going so every window of the thread is
                    // collected.
                    return true;
                }, IntPtr.Zero);
            return handles;
        }
    }
}
