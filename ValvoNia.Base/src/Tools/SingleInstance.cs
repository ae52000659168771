/*
 * Detects a second copy of an application through a named mutex and can bring the other copy's
 * window forward. The constructor only opens the mutex; IsRunning must be called to try to take
 * it. Dispose releases the mutex only if that attempt succeeded, then closes the handle.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// 将应用程序配置为单实例应用程序
    /// </summary>
    public class SingleInstance : IDisposable
    {
        // 创建互斥变量
        private Mutex _mutex;
        private bool _isRunning;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="moduleName">模块名称</param>
        public SingleInstance(string moduleName)
        {
            _mutex = new Mutex(false, moduleName);
            _isRunning = false;
        }

        /// <summary>
        /// 指示是否该模块是否正在处于运行状态
        /// </summary>
        /// <returns>返回指示是否该模块是否正在处于运行状态</returns>
        public bool IsRunning()
        {
            // WaitOne with a zero timeout tries once without blocking. A true result means this
            // instance now owns the mutex, so the method returns the inverse.
            _isRunning = _mutex.WaitOne(0, true);
            return _isRunning == false;
        }

        /// <summary>
        /// 释放对象
        /// </summary>
        public void Dispose()
        {
            if (_isRunning)
            {
                _mutex.ReleaseMutex();
                _isRunning = false;
            }
            _mutex.Close();
        }

        /// <summary>
        /// 将其他进程设置为主进程
        /// </summary>
        /// <returns>返回其他进程</returns>
        public static Process SetForegroundOtherApp()
        {
            // Returns the first process with the same name but a different id after bringing it
            // forward, or null when this is the only one.
            var pps = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

            for (int i = 0; i < pps.Length; i++)
            {
                if (pps[i].Id != Process.GetCurrentProcess().Id)
                {
                    SetForegroundProcess(pps[i]);

                    return pps[i]; // 返回其他进程实例
                }
            }

            return null;
        }

        /// <summary>
        /// 设置指定进程为前台进程
        /// </summary>
        /// <param name="process">指定进程</param>
        public static void SetForegroundProcess(Process process)
        {
            if (process == null) throw new ArgumentNullException(nameof(process));

            WinApi.SetForegroundWindow(process.MainWindowHandle);
            WinApi.ShowWindow(process.MainWindowHandle, WinApi.ShowWindowCommands.Maximize);
        }
    }
}
