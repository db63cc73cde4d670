using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace PABCSystem
{
    /// <summary>
    /// The routines that Text, AbstractBinaryFile and BinaryFile hand their work to. Assign gives a
    /// file its name, Rewrite creates or empties it for writing and Reset opens it for reading.
    /// </summary>
    public static class PABCSystem
    {
        public static void Assign(Text f, string name) => f.FileDetails = new FileInfo(name);
        public static void Rewrite(Text f)
        {
            Close(f);
            f.Writer = new StreamWriter(f.FileDetails.FullName);
        }
        public static void Reset(Text f)
        {
            Close(f);
            f.Reader = new StreamReader(f.FileDetails.FullName);
        }
        public static void Close(Text f)
        {
            f.Writer?.Close();
            f.Reader?.Close();
            f.Writer = null;
            f.Reader = null;
        }
        public static void Flush(Text f) => f.Writer.Flush();
        public static void Erase(Text f) => f.FileDetails.Delete();
        public static void Rename(Text f, string newname) => f.FileDetails.MoveTo(newname);
        /// <summary>
        /// Writes each value as text; reals take '.' as the decimal point whatever the culture.
        /// </summary>
        public static void Write(Text f, params object[] o)
        {
            foreach (var v in o)
                f.Writer.Write(Convert.ToString(v, CultureInfo.InvariantCulture));
        }
        public static void Writeln(Text f, params object[] o)
        {
            Write(f, o);
            f.Writer.WriteLine();
        }
        public static bool Eof(Text f) => f.Reader.Peek() < 0;
        public static bool Eoln(Text f)
        {
            int c = f.Reader.Peek();
            return c < 0 || c == '\r' || c == '\n';
        }
        public static bool SeekEof(Text f)
        {
            ReadWhile(f, char.IsWhiteSpace);
            return Eof(f);
        }
        public static bool SeekEoln(Text f)
        {
            ReadWhile(f, c => c == ' ' || c == '\t');
            return Eoln(f);
        }
        public static char ReadChar(Text f) => (char)f.Reader.Read();
        /// <summary>
        /// Reads the rest of the line and leaves its end.
        /// </summary>
        public static string ReadString(Text f) => ReadWhile(f, c => c != '\r' && c != '\n');
        public static int ReadInteger(Text f) => int.Parse(ReadWord(f), CultureInfo.InvariantCulture);
        public static double ReadReal(Text f) => double.Parse(ReadWord(f), CultureInfo.InvariantCulture);
        public static bool ReadBoolean(Text f) => bool.Parse(ReadWord(f));
        /// <summary>
        /// Skips past the next line end: "\n", "\r\n" or "\r".
        /// </summary>
        public static void Readln(Text f)
        {
            ReadString(f);
            if (f.Reader.Read() == '\r' && f.Reader.Peek() == '\n')
                f.Reader.Read();
        }
        public static int ReadlnInteger(Text f) => Readln(f, ReadInteger(f));
        public static double ReadlnReal(Text f) => Readln(f, ReadReal(f));
        public static char ReadlnChar(Text f) => Readln(f, ReadChar(f));
        public static string ReadlnString(Text f) => Readln(f, ReadString(f));
        public static bool ReadlnBoolean(Text f) => Readln(f, ReadBoolean(f));
        static T Readln<T>(Text f, T value)
        {
            Readln(f);
            return value;
        }
        /// <summary>
        /// Skips blanks and line ends, then reads up to the next one.
        /// </summary>
        static string ReadWord(Text f)
        {
            ReadWhile(f, char.IsWhiteSpace);
            return ReadWhile(f, c => !char.IsWhiteSpace(c));
        }
        static string ReadWhile(Text f, Func<char, bool> take)
        {
            var s = new StringBuilder();
            while (f.Reader.Peek() >= 0 && take((char)f.Reader.Peek()))
                s.Append((char)f.Reader.Read());
            return s.ToString();
        }

        public static void Assign(AbstractBinaryFile f, string name) => f.FileDetails = new FileInfo(name);
        public static void Rewrite(AbstractBinaryFile f) => Open(f, FileMode.Create);
        /// <summary>
        /// Opens the existing file for reading and writing.
        /// </summary>
        public static void Reset(AbstractBinaryFile f) => Open(f, FileMode.Open);
        static void Open(AbstractBinaryFile f, FileMode mode)
        {
            Close(f);
            f.FileStream = new FileStream(f.FileDetails.FullName, mode, FileAccess.ReadWrite);
            f.Reader = new BinaryReader(f.FileStream);
            f.Writer = new BinaryWriter(f.FileStream);
        }
        public static void Close(AbstractBinaryFile f)
        {
            f.FileStream?.Close();
            f.FileStream = null;
            f.Reader = null;
            f.Writer = null;
        }
        public static void Erase(AbstractBinaryFile f) => f.FileDetails.Delete();
        public static void Rename(AbstractBinaryFile f, string newname) => f.FileDetails.MoveTo(newname);
        /// <summary>
        /// Writes each value in the binary form that BinaryWriter gives its type.
        /// </summary>
        public static void Write(AbstractBinaryFile f, params object[] vals)
        {
            foreach (var v in vals)
                f.Writer.Write((dynamic)v);
        }
        public static long FilePos(AbstractBinaryFile f) => f.FileStream.Position;
        public static long FileSize(AbstractBinaryFile f) => f.FileStream.Length;
        public static void Seek(AbstractBinaryFile f, long n) => f.FileStream.Position = n;
        public static void Truncate(AbstractBinaryFile f) => f.FileStream.SetLength(f.FileStream.Position);
        public static bool Eof(AbstractBinaryFile f) => f.FileStream.Position >= f.FileStream.Length;
    }
}
