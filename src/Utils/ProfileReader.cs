/*
 * Reads typed settings from an INI-style profile, loaded from a path or given as lines, using the
 * lookups of ProfileStream. Each Read overload asks Find for the first matching line and its value
 * text, then converts that text to the type of the default. A missing key, or text that doesn't
 * convert, gives back the default instead of an exception. Whole sections come back as a
 * dictionary or as name=value strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace evderix.Utils
{
    public class ProfileReader : ProfileStream
    {
        #region Constructors
        public ProfileReader(string path)
            : base(path)
        {
        }

        public ProfileReader(string[] lines)
            : base(lines)
        {
        }
        #endregion

        #region Default (with var arguments) functions
        public string Read(string section, string key, string defVal)
        {
            string value;
            int line = Find(section, key, out value);
            if (line >= 0)
                return value;
            return defVal;
        }

        public int Read(string section, string key, int defVal)
        {
            // The parse is inside the try, so text such as 12a or a number past the int range
            // lands in the catch and defVal is returned; the other numeric and bool overloads work
            // the same way.
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return int.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public uint Read(string section, string key, uint defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return uint.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public long Read(string section, string key, long defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return long.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public ulong Read(string section, string key, ulong defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return ulong.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public short Read(string section, string key, short defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return short.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public ushort Read(string section, string key, ushort defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return ushort.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public float Read(string section, string key, float defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                // float.Parse here and double.Parse below follow the current culture, unlike the
                // Font and SizeF reads, so the decimal separator written in the file has to match
                // it.
                if (line >= 0)
                    return float.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public double Read(string section, string key, double defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return double.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public bool Read(string section, string key, bool defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                // bool.Parse takes only True or False, in any letter case and with surrounding
                // spaces; 1 or yes gives defVal.
                if (line >= 0)
                    return bool.Parse(value);
            }
            catch
            {
            }
            return defVal;
        }

        public Font Read(string section, string key, Font defVal)
        {
            string value;
            int line = Find(section, key, out value);
            if (line >= 0)
            {
                try
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Font));
                    // Font is parsed with the invariant culture, as is SizeF below, so both read
                    // back under any culture.
                    return (Font)tc.ConvertFromInvariantString(value);
                }
                catch
                {
                }
            }
            return defVal;
        }

        public SizeF Read(string section, string key, SizeF defVal)
        {
            string value;
            int line = Find(section, key, out value);
            if (line >= 0)
            {
                try
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(SizeF));
                    // The invariant form is two numbers separated by a comma, so 10.5, 20 reads as
                    // width 10.5 and height 20.
                    return (SizeF)tc.ConvertFromInvariantString(value);
                }
                catch
                {
                }
            }
            return defVal;
        }
        
        public Color Read(string section, string key, Color defVal)
        {
            // A colour is stored as its ARGB integer and read through the int overload, so -65536
            // gives opaque red; on a miss the default's own ARGB comes back, equal in value but no
            // longer a named colour.
            return Color.FromArgb(Read(section, key, defVal.ToArgb()));
        }

        public T ReadEnum<T>(string section, string key, T defVal)
        {
            try
            {
                string value;
                int line = Find(section, key, out value);
                if (line >= 0)
                    return (T)Enum.Parse(typeof(T), value);
            }
            catch
            {
            }
            return defVal;
        }
        #endregion

        #region Read dictionary and list

        public Dictionary<string, string> ReadAll(string section)
        {
            // Keys keep the letter case written in the file, and a key repeated in the section
            // with the same case makes the dictionary's Add throw, which is not caught here.
            return FindAll(section);
        }

        public List<string> ReadAllLines(string section)
        {
            // Each entry is rebuilt from the trimmed name and value, so spacing around the equals
            // sign and any trailing comment are gone.
            return GetAll(section);
        }

        #endregion

        protected override bool ShouldHaveFile
        {
            // Returning true makes ReadFile open the path even when no file is there, so a missing
            // file is logged and the reader starts with no lines, each Read then returning its
            // default.
            get { return true; }
        }
    }
}
