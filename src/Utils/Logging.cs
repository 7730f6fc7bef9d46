/*
 * Writes exception reports and plain messages to a text log file that is opened lazily on first
 * use, either at a path given to Init or as the first unused numbered file in a folder. Each
 * exception entry has its stack trace and message shortened, then passes through Block, which
 * counts entries per outermost stack frame and suppresses repeats for a while once a configured
 * count is reached. Writes, the open file and the LogKeys table are guarded by mLock, and Init has
 * no effect once the file is open.
 */
namespace evderix.Utils
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	public class Logging
	{
        public class ExceptionEventArgs : EventArgs
        {
            public Exception Exception;

            public ExceptionEventArgs(Exception e)
            {
                Exception = e;
            }
        }

        /// <summary>
        /// Raised by Log(ex), Log(ex, extraInf) and Log(ex, method, extraInf) before the file is
        /// opened or blocking is checked, so handlers see the exception even when the entry is
        /// suppressed or no file exists.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ExceptionLogging;

        /// <summary>
        /// Returns true when the entry must be skipped, and may append a marker to stackTrace
        /// through the ref. With RepeatsToBlock 3, the first three sightings of a key are written
        /// normally. The fourth is written with " _Blocked_" and sets Count to 4. Later sightings
        /// are dropped until BlockSeconds pass, and then one is written with " _UnBlocked_" and the
        /// count starts over at 1.
        /// </summary>
        private bool Block(ref string stackTrace)
        {
            // With blocking off, every entry is written.
            if (!Logger.EnableBlock)
                return false;

            // The key is the last line of the compacted trace, the outermost frame. Different
            // exceptions that reach the same outermost frame line therefore share one counter.
            int index = stackTrace.LastIndexOf('\n');
            string lastPart = index < 0 ? stackTrace : stackTrace.Substring(index + 1);

            if (LogKeys.ContainsKey(lastPart))
            {
                if (LogKeys[lastPart].Count == Logger.RepeatsToBlock)
                {
                    stackTrace = stackTrace + " _Blocked_";
                    LogKeys[lastPart].Count++;
                    LogKeys[lastPart].BlockDate = DateTime.Now;
                    return false;
                }
                else if (LogKeys[lastPart].Count > Logger.RepeatsToBlock)
                {
                    // The window is measured from the moment of blocking; suppressed calls do not
                    // move BlockDate.
                    if ((DateTime.Now - LogKeys[lastPart].BlockDate).TotalSeconds > Logger.BlockSeconds)
                    {
                        stackTrace = stackTrace + " _UnBlocked_";
                        LogKeys[lastPart].Count = 1;
                        return false;
                    }
                    else
                        return true;

                }
                else
                {
                    LogKeys[lastPart].Count++;
                    return false;
                }
            }
            else
            {
                // Caps the table at about 1000 keys by evicting up to 101 rarely seen keys. They
                // are collected first because removing from a Dictionary while enumerating it
                // throws.
                if (LogKeys.Count > 1000)
                {
                    List<String> temp = new List<String>();
                    foreach (var item in LogKeys)
                        if (item.Value.Count < 2)
                        {
                            temp.Add(item.Key);
                            if (temp.Count > 100)
                                break;
                        }
                    // If too few single-sighting keys exist, keys seen fewer than 5 times are also
                    // taken.
                    if (temp.Count < 10)
                    {
                        foreach (var item in LogKeys)
                            if (item.Value.Count < 5)
                            {
                                temp.Add(item.Key);
                                if (temp.Count > 100)
                                    break;
                            }
                    }
                    for (int i = 0; i < temp.Count; i++)
                        LogKeys.Remove(temp[i]);
                }

                LogKeys.Add(lastPart, new LogKey());
                return false;
            }
        }

        StreamWriter log = null;
        object mLock = new object();

        string mFolder = null;
        string mFileNamePrefix = null;
        string mFileName = null;

        static Regex stackTraceEx = new Regex(@"(at .*)(in .*[cs|vb]:line)", RegexOptions.IgnoreCase);
        static string CompactStackTrace(string stackTrace)
        {
            if (String.IsNullOrEmpty(stackTrace))
                return "";

            stackTrace =  stackTraceEx.Replace(stackTrace, "$1");
            // Shortens the frame prefix; Trim only trims the ends of the whole trace.
            stackTrace = stackTrace.Replace("   at ", "  ");
            return stackTrace.Trim();
        }

        static string CompactMessage(string msg)
        {
            if (String.IsNullOrEmpty(msg))
                return "";

            // Swaps common framework messages for short tokens to keep the M: lines compact.
            msg = msg.Replace("The given key was not present in the dictionary.", "KeyNotFound");
            msg = msg.Replace("Object reference not set to an instance of an object.", "Null");
            msg = msg.Replace("The operation has timed out.", "TimeOut");
            msg = msg.Replace("Error connecting to pipe ", "PipeError");
            return msg;
        }
        
        /// <summary>
        /// Touched only from Block, which always runs inside lock(mLock).
        /// </summary>
        Dictionary<string, LogKey> LogKeys = new Dictionary<string, LogKey>();
        class LogKey
        {
            public int Count;
            public DateTime BlockDate;

            public LogKey()
            {
                // Count starts at 1 to cover the sighting that created the key; BlockDate stays
                // DateTime.MinValue until the key is blocked.
                this.Count = 1;
                this.BlockDate = new DateTime();
            }
        }

        /// <summary>
        /// Chooses numbered file names in folder. Calls made after the file is open are ignored.
        /// </summary>
        public void Init(string folder, string fileNamePrefix)
        {
			if (log != null)
				return;
                lock (mLock)
            {
                mFolder = folder;
                mFileNamePrefix = fileNamePrefix;
            }
        }

        /// <summary>
        /// Uses one fixed file; File.CreateText overwrites any existing file at that path.
        /// </summary>
        public void Init(string fileName)
        {
			if (log != null)
				return;

            lock (mLock)
            {
                mFileName = fileName;
                mFolder = Path.GetDirectoryName(mFileName);
            }
        }

        /// <summary>
        /// Opens the file at most once. Every failure is swallowed and leaves log null.
        /// </summary>
        private void InsureLogFileExists()
        {
            if (log != null)
				return;

            try
            {
                lock (mLock)
                {
                    // Without Init, files go to a Logs folder beside the executable.
                    if (mFolder == null)
                        mFolder = Path.Combine(Application.StartupPath, "Logs");

                    if (mFileNamePrefix == null)
                        mFileNamePrefix = "";

                    if (!Directory.Exists(mFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(mFolder);
                        }
                        catch { }
                    }

                    // Returning here leaves log null, so callers skip writing and the next call
                    // tries again.
                    if (!Directory.Exists(mFolder))
                        return;

                    if (mFileName == null)
                    {
                        // Picks the first free name, e.g. prefix "app" gives app0.log, then
                        // app1.log on the next run.
                        for (int i = 0; i < 1000000; i++)
                        {
                            string path = Path.Combine(mFolder, String.Format("{0}{1}.log", mFileNamePrefix, i));
                            if (!File.Exists(path))
                            {
                                mFileName = path;
                                break;
                            }
                        }
                    }

                    try
                    {
                        log = File.CreateText(mFileName);
                        log.WriteLine("Date\t\t\t: {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        log.WriteLine("____________________________________________________");
                        log.WriteLine("____________________________________________________");
                    }
                    catch { }
                }
            }
            catch { }
        }

		/// <summary>
		/// Writes the blank line and timestamp that start each entry. It does nothing before the
		/// file is open. Its lock is re-entrant, so calling it from inside Log's lock is allowed.
		/// </summary>
		public void StartLog()
		{
			if (log == null)
				return;

            lock (mLock)
            {
                log.WriteLine("");
                log.WriteLine("D:" + DateTime.Now.ToString("yyMMdd HH:mm:ss.fff"));
            }
		}

        public void Log(Exception ex, MethodBase method, string extraInf)
        {
            if (ExceptionLogging != null)
                ExceptionLogging(this, new ExceptionEventArgs(ex));

            InsureLogFileExists();
			if (log == null)
				return;

            lock (mLock)
            {
                string stackTrace = CompactStackTrace(ex.StackTrace);

                // Block runs before StartLog so a suppressed entry writes nothing at all.
                if (Block(ref stackTrace))
                    return;

                StartLog();// Not Required when Blocked
                // Entry layout: MTD type.method, M message, S stack trace with any block marker, X
                // extra text.
                log.WriteLine("MTD:{0}.{1}", method.DeclaringType.ToString(), method.Name);
                log.WriteLine("M:{0}", CompactMessage(ex.Message));
                log.WriteLine("S:{0}", stackTrace);
                log.WriteLine("X:{0}", extraInf);
                log.Flush();
            }
        }

        /// <summary>
        /// Unlike the other exception overloads, this one does not raise ExceptionLogging.
        /// </summary>
        public void Log(Exception ex, MethodBase method)
        {
            InsureLogFileExists();
			if (log == null)
				return;

            lock (mLock)
            {
                string stackTrace = CompactStackTrace(ex.StackTrace);

                if (Block(ref stackTrace))
                    return;

                StartLog();
                log.WriteLine("MTD:{0}.{1}", method.DeclaringType.ToString(), method.Name);
                log.WriteLine("M:{0}", CompactMessage(ex.Message));
                log.WriteLine("S:{0}", stackTrace);
                log.Flush();
            }
        }

        public void Log(Exception ex)
        {
            if (ExceptionLogging != null)
                ExceptionLogging(this, new ExceptionEventArgs(ex));

            InsureLogFileExists();
			if (log == null)
				return;

            lock (mLock)
            {
                string stackTrace = CompactStackTrace(ex.StackTrace);

                if (Block(ref stackTrace))
                    return;

                StartLog();// Not Required when Blocked
                log.WriteLine("M:{0}", CompactMessage(ex.Message));
                log.WriteLine("S:{0}", stackTrace);
                log.Flush();
            }
        }

        public void Log(Exception ex, string extraInf)
        {
            if (ExceptionLogging != null)
                ExceptionLogging(this, new ExceptionEventArgs(ex));

            InsureLogFileExists();
            if (log == null)
                return;

            lock (mLock)
            {
                string stackTrace = CompactStackTrace(ex.StackTrace);

                if (Block(ref stackTrace))
                    return;

                StartLog();// Not Required when Blocked
                log.WriteLine("M:{0}", CompactMessage(ex.Message));
                log.WriteLine("S:{0}", stackTrace);
                log.WriteLine("X:{0}", extraInf);
                log.Flush();
            }
        }

		/// <summary>
		/// Plain messages bypass Block and the event, so they are never suppressed.
		/// </summary>
		public void Log(string message)
		{
			InsureLogFileExists();
			
            lock (mLock)
            {
                if (log == null)
                    return;
			
                StartLog();
                log.WriteLine("M:{0}", message);
                log.Flush();
            }
		}

		/// <summary>
		/// Does not open the file or flush. It writes only if the file is already open, and the
		/// text reaches disk on a later Flush or logged entry.
		/// </summary>
		public void FastLog(string message)
		{
            lock (mLock)
            {
                if (log == null)
				    return;

                log.WriteLine("\r\nD:{0}\r\nM:{1}", DateTime.Now.ToString("yyMMdd HH:mm:ss.fff"), message);
            }
		}

		/// <summary>
		/// Writes an M: line without a new timestamp, so it continues the previous entry.
		/// </summary>
		public void LogLine(string message)
		{
			InsureLogFileExists();
			if (log == null)
				return;
			
            lock (mLock)
            {
                log.WriteLine("M:{0}", message);
                log.Flush();
            }
		}

        /// <summary>
        /// Null until Init(fileName) sets it or a numbered file has been chosen.
        /// </summary>
        public string FileName
        {
            get
            {
                return mFileName;
            }
        }

        /// <summary>
        /// Takes the lock so a flush cannot interleave with a write in progress.
        /// </summary>
        public void Flush()
        {
            lock (mLock)
            {
                if (log != null)
                    log.Flush();
            }
        }
    }
}
