/*
 * Holds a text file's writer, reader and FileInfo, and forwards reading, writing, end-of-file and
 * end-of-line checks, flushing, closing, erasing, renaming and resetting to static PABCSystem
 * routines of the same name, passing itself. Reads come in a Read form and a Readln form for
 * integer, real, char, string and boolean.
 */
using System.IO;

namespace PABCSystem
{
    public sealed class Text
    {
        internal StreamWriter Writer;
        internal StreamReader Reader;
        internal FileInfo FileDetails;
        public void Initialize()
        {
        }
        public Text() => Initialize();
        public int ReadInteger()
        {
            return PABCSystem.ReadInteger(this);
        }
        public double ReadReal()
        {
            return PABCSystem.ReadReal(this);
        }
        public char ReadChar()
        {
            return PABCSystem.ReadChar(this);
        }
        public string ReadString()
        {
            return PABCSystem.ReadString(this);
        }
        public bool ReadBoolean()
        {
            return PABCSystem.ReadBoolean(this);
        }
        public int ReadlnInteger()
        {
            return PABCSystem.ReadlnInteger(this);
        }
        public double ReadlnReal()
        {
            return PABCSystem.ReadlnReal(this);
        }
        public char ReadlnChar()
        {
            return PABCSystem.ReadlnChar(this);
        }
        public string ReadlnString()
        {
            return PABCSystem.ReadlnString(this);
        }
        public bool ReadlnBoolean()
        {
            return PABCSystem.ReadlnBoolean(this);
        }
        public void Readln()
        {
            PABCSystem.Readln(this);
        }
        /// <summary>
        /// The params array is passed on as one object[], so PABCSystem receives every value in
        /// call order.
        /// </summary>
        public void Write(params object[] o)
        {
            PABCSystem.Write(this,o);
        }
        public void Writeln(params object[] o)
        {
            PABCSystem.Writeln(this,o);
        }
        public bool Eof()
        {
            return PABCSystem.Eof(this);
        }
        public bool Eoln()
        {
            return PABCSystem.Eoln(this);
        }
        public void Close()
        {
            PABCSystem.Close(this);
        }
        public bool SeekEof()
        {
            return PABCSystem.SeekEof(this);
        }
        public bool SeekEoln()
        {
            return PABCSystem.SeekEoln(this);
        }
        public void Flush()
        {
            PABCSystem.Flush(this);
        }
        public void Erase()
        {
            PABCSystem.Erase(this);
        }
        public void Rename(string newname)
        {
            PABCSystem.Rename(this,newname);
        }
        /// <summary>
        /// Name and FullName read FileDetails, giving the bare file name and the full path.
        /// </summary>
        public string Name()
        {
            return FileDetails.Name;
        }
        public string FullName()
        {
            return FileDetails.FullName;
        }
        /// <summary>
        /// ReadToEnd is the one method that uses Reader directly; it returns the rest of the text
        /// from the current position and throws NullReferenceException if Reader was never set.
        /// </summary>
        public string ReadToEnd()
        {
            return Reader.ReadToEnd();
        }
        public void Reset()
        {
            PABCSystem.Reset(this);
        }
    }
}
