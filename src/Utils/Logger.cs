/*
 * Gives the program one shared Logging instance behind static methods, so any code can log
 * exceptions, messages and lines without holding a reference. Each member passes its arguments
 * unchanged to that instance, and the Logging property hands the instance out for anything the
 * wrappers don't cover.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace evderix.Utils
{
    public static class Logger
    {
        public static Logging Logging
        {
            get
            {
                return log;
            }
        }

        public static void Init(string folder, string fileNamePrefix)
        {
            log.Init(folder, fileNamePrefix);
        }

        public static void StartLog()
        {
            log.StartLog();
        }

        public static void Log(Exception ex, MethodBase method, string extraInf)
        {
            log.Log(ex, method, extraInf);
        }

        public static void Log(Exception ex, MethodBase method)
        {
            log.Log(ex, method);
        }

        public static void Log(Exception ex)
        {
            log.Log(ex);
        }

        public static void Log(Exception ex, string extraInf)
        {
            log.Log(ex, extraInf);
        }

        public static void Log(string message)
        {
            log.Log(message);
        }

        public static void FastLog(string message)
        {
            log.FastLog(message);
        }

        public static void LogLine(string message)
        {
            log.LogLine(message);
        }
        
        public static string FileName
        {
            get
            {
                return log.FileName;
            }
        }

        public static void Flush()
        {
            log.Flush();
        }

        /// <summary>
        /// Built once when the class is first touched; every wrapper and the Logging property reach
        /// this same object, so whatever Init sets on it holds for all later calls.
        /// </summary>
        static Logging log = new Logging();

        public static bool EnableBlock = true;
        public static int RepeatsToBlock = 10;
        public static int BlockSeconds = 300;
    }
}
