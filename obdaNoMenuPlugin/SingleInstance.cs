using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;

namespace obdaNoMenuPlugin
{
    /// <summary>
    /// 确定已创建互斥的实例
    /// </summary>	
	public class SingleInstance : IDisposable
    {
        private const int SW_NORMAL = 1;
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        private Mutex singleInstMutex = null;
        private bool created = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        public SingleInstance(string id)
        {
            // The mutex name is the executing assembly name followed by id, so instances using the
            // same id share one mutex; created is true only for the first holder, and
            // initiallyOwned=true makes this thread its owner.
            singleInstMutex = new Mutex(true, string.Format("{0}{1}", Assembly.GetExecutingAssembly().GetName().Name,id), out created);           
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~SingleInstance()
        {
            //释放资源
            // The finalizer thread does not own the mutex and cannot release it, only close it.
            if (singleInstMutex != null) singleInstMutex.Close();
        }

        /// <summary>
        ///Mutex已创建标志
        /// </summary>
        public bool IsSingleInstance
        {
            // False means another instance already holds the mutex, and the caller should use
            // RaiseProcess instead of starting again.
            get { return created; }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns></returns>
        public void Dispose()
        {
            ReleaseMutex();
            singleInstMutex.Close();
            // The mutex is already released and closed here, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 激活已创建实例
        /// </summary>
        public void RaiseProcess()
        {
            //已经在运行中
            Process[] process = Process.GetProcessesByName(Assembly.GetEntryAssembly().GetName().Name);
            // Matches every process named after the entry assembly, including the current one, so
            // the current process's window is also brought forward.
            foreach (Process proc in process)
            {
                //获取进程主窗口
                IntPtr mainWnd = proc.MainWindowHandle;
                // A minimized window must be restored first; SetForegroundWindow alone does not
                // un-minimize it.
                if (IsIconic(mainWnd))
                {
                    //显示在前面
                    ShowWindowAsync(mainWnd, SW_RESTORE);
                }

                //将之前的程序拿到前端
                SetForegroundWindow(mainWnd);
            }
        }

        //释放资源
        private void ReleaseMutex()
        {
            // Release only when this object created and owns the mutex; releasing a mutex not
            // owned by the calling thread throws, so a second instance must skip this.
            if (created == true)
            {
                singleInstMutex.ReleaseMutex();
                // Cleared so a later Dispose does not release the same mutex twice.
                created = false;
            }
        }
    }
}
