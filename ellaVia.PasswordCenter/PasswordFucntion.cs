/*
 * Checks for a named machine-wide event created elsewhere and, if found, signals it.
 */
using System.Threading;

namespace ellaVia.PasswordCenter
{
    public class PasswordFucntion
    {
        //判断是否已有一个实例在运行
        static readonly string CheckPasswordMutexName = "Global\\CheckPasswordPasswordmutex";

        public static bool isCheckPasswordRunning(ref EventWaitHandle evtWaitHandle)
        {
            bool bStarted = false;

            try
            {
                // Throws when no event has this name, so the result stays false.
                evtWaitHandle = EventWaitHandle.OpenExisting(CheckPasswordMutexName);
                bStarted = true;
                // Signals the opened event, which the caller keeps through the ref argument.
                evtWaitHandle.Set();
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }

            return bStarted;
        }
    }
}
