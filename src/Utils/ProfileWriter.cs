namespace evderix.Utils {
    using System;
    using System.Drawing;
    using System.Linq;
    using System.ComponentModel;

    /// <summary>
    /// Edits the lines that ProfileStream holds in memory. Nothing reaches disk until Flush,
    /// Dispose or the finalizer.
    /// </summary>
    public class ProfileWriter : ProfileStream, IDisposable {
        bool disposed = false;

        /// <summary>
        /// Opens or creates an Ini file for writing
        /// </summary>
        /// <param name="path">Ini file to open</param>
        public ProfileWriter(string path) : base(path) { }

        /// <summary>
        /// Writes the file if it was not disposed
        /// </summary>
        ~ProfileWriter() {
            // Pending edits are written only when Dispose never ran. The finalizer runs at a time
            // the garbage collector chooses.
            if (!disposed)
                WriteFile();
        }
        /// <summary>
        /// Writes value of the key in the specified section
        /// </summary>
        /// <param name="section">Name of the ini section</param>
        /// <param name="key">Name of key</param>
        /// <param name="value">Value of the Key to be written</param>
        public void Write(string section, string key, string value) {
            var lineval = key + "=" + value;
            // An existing key is overwritten in place and keeps its position.
            int line = Find(section, key);
            if (line >= 0) {
                mLines[line] = lineval;
                return;
            }
            //find the section if it exists
            line = Find(section);
            // A new key goes directly under the section header, so keys come out in reverse order.
            // Writing A and then B to [S] gives [S], B=, A=.
            if (line >= 0) {
                mLines.Insert(line + 1, lineval);
            }
            else {
                // A missing section is appended at the end of the file, followed by its first key.
                mLines.Add("[" + section + "]");
                mLines.Add(lineval);
            }
        }


        /// <summary>
        /// Write(String, String, Object) overload to write Font.
        /// </summary>
        /// <example>Write("Settings","OutputFont", new Font("Tahoma", 10))
        ///  will be written as OutputFont = Tahoma,10,Regular.</example>
        /// <param name="section">Name of the ini section</param>
        /// <param name="key">Name of key</param>
        /// <param name="value">Font type Value to be written</param>
        public void Write(string section, string key, Font value) {
            var fc = TypeDescriptor.GetConverter(typeof(Font));
            // Invariant culture keeps the text the same whatever the current culture is.
            Write(section, key, fc.ConvertToInvariantString(value));
        }


        /// <summary>
        /// Write(String, String, Object) overload to write SizeF.
        /// </summary>
        /// <example>Write("Settings","OutputSize", new SizeF(300, 200))
        ///  will be written as OutputSize = 300,200.</example>
        /// <param name="section">Name of the ini section</param>
        /// <param name="key">Name of key</param>
        /// <param name="value">SizeF type Value to be written</param>
        public void Write(string section, string key, SizeF value) {
            var sc = TypeDescriptor.GetConverter(typeof(SizeF));
            // Invariant culture, as for Font: a culture whose list separator is ';' would start a
            // comment inside the value.
            Write(section, key, sc.ConvertToInvariantString(value));
        }

        /// <summary>
        /// Write(String, String, Object) overload to write Color.
        /// The value is written as its ARGB integer.
        /// </summary>
        /// <param name="section">Name of the ini section</param>
        /// <param name="key">Name of key</param>
        /// <param name="value">Color type Value to be written</param>
        public void Write(string section, string key, Color value) {
            // Opaque red, Color.FromArgb(255, 0, 0), is stored as -65536.
            Write(section, key, value.ToArgb().ToString());
        }

        /// <summary>
        /// Writes value of the key in the specified section
        /// </summary>
        /// <param name="section">Name of the ini section</param>
        /// <param name="key">Name of key</param>
        /// <param name="value">Value of the Key to be written</param>
        public void Write(string section, string key, Object value) {
            // A null value throws NullReferenceException here.
            Write(section, key, value.ToString());
        }

        /// <summary>
        /// Clears all keys in the specified section
        /// </summary>
        /// <param name="section">Name of the ini section</param>
        public void Clear(string section) {
            int line = Find(section);
            if (line < 0) return;
            // Skips the header, so the header itself is kept.
            line++;
            while (line < mLines.Count) {
                string key, value;
                var type = ParseLine(line, out key, out value);
                if (type == ProfileLineType.Error || type == ProfileLineType.Section)
                    break;
                // Removing at the same index walks forward, because the next line moves into that
                // slot. Comments and empty lines in the section are removed too.
                mLines.RemoveAt(line);
            }
        }
        /// <summary>
        /// Writes to physical file
        /// </summary>
        public void Flush() {
            WriteFile();
        }

        /// <summary>
        /// Overriding the base class property.
        /// </summary>
        protected override bool ShouldHaveFile {
            // False, so a writer can start without an existing file.
            get { return false; }
        }

        public void Dispose() {
            // The flag is set before writing, so the finalizer will not write the file a second
            // time.
            disposed = true;
            WriteFile();
        }
    }
}
