/*
 * Holds a profile as a list of raw text lines and parses each line only when a lookup or a write
 * needs it. ReadFile fills the list from a path, and WriteFile writes it back, leaving out blank
 * lines and lines that don't parse. A profile built from lines has no path and so is never
 * written. The find methods walk the list from the top, track the latest section header and
 * compare names without regard to case.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace evderix.Utils
{
    public abstract class ProfileStream
    {
        #region File Profile Constructor

        public ProfileStream(string path)
        {
            mPath = path;
            ReadFile();
        }

        public ProfileStream(string[] lines)
        {
            mLines = new List<string>(lines);
        }

        #endregion

        #region File I/O

        protected void ReadFile()
        {
            try
            {
                // When ShouldHaveFile is false and no file is there, the profile starts empty but
                // keeps its path, so a later WriteFile creates the file.
                if (ShouldHaveFile || File.Exists(mPath))
                {
                    TextReader tr = new StreamReader(mPath);
                    string allLines = tr.ReadToEnd();
                    tr.Close();
                    tr.Dispose();
                    // Splitting on line feeds alone leaves a carriage return at the end of each
                    // line; GetLine strips it when a line is parsed or written.
                    string[] lines = allLines.Split('\n');
                    mLines = new List<string>(lines);
                }
                else
                    mLines = new List<string>();
            }
            catch (Exception ex)
            {
                // A missing file is logged only when ShouldHaveFile asks for one, while a file
                // that exists but fails to read is always logged.
                if (ShouldHaveFile || File.Exists(mPath))
                    Logger.Log(ex);
                // A file that is there but can't be read is not written over: with no path,
                // WriteFile leaves it as it is.
                if (File.Exists(mPath))
                    mPath = null;

                mLines = new List<string>();
            }
        }

        protected void WriteFile()
        {
            // If the file name hasn't been set yet, or the file could not be read, no writing to
            // file.
            if (string.IsNullOrEmpty(mPath))
                return;

            // No use writing empty file, we also don't want to remove an existing one.
            if (mLines == null)
                return;

            // Output lines
            TextWriter tw = new StreamWriter(mPath);

            ProfileLineType plt;
            string name;
            string value;
            string line;
            // Lines are written in their own text, not rebuilt from name and value, so comments
            // and spacing stay. Blank and Error lines are left out, and a blank line goes before
            // each section header not at index 0.
            for (int i = 0; i < mLines.Count; i++)
            {
                // Parser and remover of unused lines.
                plt = ParseLine(i, out name, out value);
                if (plt != ProfileLineType.Error && plt != ProfileLineType.Empty)
                {
                    if (plt == ProfileLineType.Section && i > 0)
                        tw.WriteLine();
                    line = GetLine(i);
                    tw.WriteLine(line);
                }
            }
            tw.Close();
        }

        #endregion

        #region Profile Find Functions

        protected int Find(string section)
        {
            ProfileLineType plt;
            string name;
            string value;
            int line = 0;
            while (line < mLines.Count)
            {
                plt = ParseLine(line, out name, out value);
                // Scanning stops at the first Error line, here and in the other find methods, so
                // nothing after a line that is neither blank, comment, header nor name=value can
                // be found.
                if (plt == ProfileLineType.Error)
                    break;

                if (plt == ProfileLineType.Section && string.Compare(section, name, true) == 0)
                    return line;
                line++;
            }
            return -1;
        }

        protected int Find(string section, string key)
        {
            string value;
            return Find(section, key, out value);
        }

        protected int Find(string section, string key, out string value)
        {
            // Data lines before the first header are matched only when section is the empty
            // string. The first match wins, so a key set twice yields its earlier value; on -1 the
            // value out holds only what the last parsed line left.
            string foundSection = string.Empty;
            value = string.Empty;
            string name;
            ProfileLineType plt;
            int line = 0;
            while (line < mLines.Count)
            {
                plt = ParseLine(line, out name, out value);
                if (plt == ProfileLineType.Error)
                    break;

                switch (plt)
                {
                    case ProfileLineType.Section:
                        foundSection = name;
                        break;
                    case ProfileLineType.Data:
                        // With [General] and then Size = 10, Find("general", "SIZE", out v)
                        // returns that line's index with v set to 10.
                        if (string.Compare(section, foundSection, true) == 0 &&
                            string.Compare(key, name, true) == 0)
                            return line;
                        break;
                }
                line++;
            }
            return -1;
        }

        protected Dictionary<string, string> FindAll(string section)
        {
            string foundSection = string.Empty;
            string name;
            ProfileLineType plt;
            string value = string.Empty;
            Dictionary<string, string> result = new Dictionary<string, string>();
            for (int line = 0; line < mLines.Count; line++)
            {
                plt = ParseLine(line, out name, out value);
                if (plt == ProfileLineType.Error)
                    break;

                switch (plt)
                {
                    case ProfileLineType.Section:
                        foundSection = name;
                        break;
                    case ProfileLineType.Data:
                        if (string.Compare(section, foundSection, true) == 0)
                            result.Add(name, value);
                        break;
                }
            }
            return result;
        }

        protected List<string> GetAll(string section)
        {
            string foundSection = string.Empty;
            string name;
            ProfileLineType plt;
            string value = string.Empty;
            List<string> result = new List<string>();
            for (int line = 0; line < mLines.Count; line++)
            {
                plt = ParseLine(line, out name, out value);
                if (plt == ProfileLineType.Error)
                    break;

                switch (plt)
                {
                    case ProfileLineType.Section:
                        foundSection = name;
                        break;
                    case ProfileLineType.Data:
                        if (string.Compare(section, foundSection, true) == 0)
                            result.Add(name + "=" + value);
                        break;
                }
            }
            return result;
        }

        #endregion

        #region File Line Parsing Functions

        protected string GetLine(int index)
        {
            // Some editors put a second end line character, which is odd if they don't wipe it.
            // We also need to remove the end-line character.
            return mLines[index].Trim(new char[] { '\r' });
        }

        protected ProfileLineType ParseLine(int index, out string name, out string value)
        {
            string line = GetLine(index);
            name = string.Empty;
            value = string.Empty;
            if (line.Length == 0)
                return ProfileLineType.Empty;

            // Remove comments first
            int startOfComment = line.IndexOf(';');
            // Everything from the first semicolon on is cut, so no key or value can hold one; a
            // line with only a comment, after any spaces, reports Comment.
            if (startOfComment >= 0)
            {
                line = line.Substring(0, startOfComment).Trim();
                if (line.Length == 0)
                    return ProfileLineType.Comment;
            }

            // See if it is a section name
            int startOfSection = line.IndexOf('[');
            int endOfSection = line.IndexOf(']');
            // IndexOf finds the first closing bracket, so the line must be exactly [name]: [Main]
            // gives Main, while text after the bracket falls through to the equals check.
            if (startOfSection == 0 && endOfSection == line.Length - 1)
            {
                name = line.Substring(1, line.Length - 2);
                return ProfileLineType.Section;
            }

            // See if it's a value within a section
            int equals = line.IndexOf('=');
            // Only the first equals sign splits, so Path = a=b gives name Path and value a=b.
            if (equals >= 0)
            {
                name = line.Substring(0, equals).Trim();
                value = line.Substring(equals + 1, line.Length - equals - 1).Trim();
                return ProfileLineType.Data;
            }

            // We should have found it by now
            return ProfileLineType.Error;
        }

        #endregion
        /// <summary>
        /// Null for a profile built from lines, and reset to null when an existing file failed to
        /// read; WriteFile then writes nothing.
        /// </summary>
        string mPath;

        /// <summary>
        /// True makes a missing file count as a read failure and be logged; false lets it yield an
        /// empty profile quietly.
        /// </summary>
        protected abstract bool ShouldHaveFile { get; }
        // File contents
        protected List<string> mLines = null;
    }
}
