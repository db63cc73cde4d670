/*
 * Round-trips values through Text and BinaryFile files in the temp folder, using the calls'
 * Assign, Rewrite, Close and Reset order. It also checks Diapason equality. The alias is needed
 * because the static class has the same name as its namespace.
 */
using System;
using System.Globalization;
using System.IO;
using PABCSystem;
using Xunit;
using Files = PABCSystem.PABCSystem;

namespace Tests
{
    public class PABCSystemTests
    {
        /// <summary>
        /// Gives a unique path with no extension: a GUID in "N" form (32 hex digits, no hyphens)
        /// inside the temp folder.
        /// </summary>
        static string TempName() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Returns a text file that has just been created empty and is open for writing.
        /// </summary>
        static Text NewText()
        {
            var f = new Text();
            Files.Assign(f, TempName());
            Files.Rewrite(f);
            return f;
        }

        [Fact]
        public void TextFileReadsBackWhatWasWritten()
        {
            var culture = CultureInfo.CurrentCulture;
            // German culture writes 2.5 as "2,5", so this shows that writing and reading reals use
            // '.' whatever the culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var f = NewText();
            f.Writeln(42, " ", 2.5, " ", true);
            f.Write('x');
            f.Writeln("rest of line");
            f.Writeln("  7  ");
            f.Write("   ");
            f.Close();

            f.Reset();
            // ReadToEnd uses up the stream, so the Reset below reopens it. The '\r' is trimmed
            // because WriteLine may end lines with "\r\n".
            Assert.Equal("42 2.5 True", f.ReadToEnd().Split('\n')[0].TrimEnd('\r'));
            f.Reset();
            Assert.Equal(42, f.ReadInteger());
            Assert.Equal(2.5, f.ReadReal());
            Assert.True(f.ReadBoolean());
            // After "True" the next char is the line end. So ReadString returns "", and only
            // Readln moves past the line end.
            Assert.True(f.Eoln());
            Assert.Equal("", f.ReadString());
            f.Readln();
            Assert.Equal('x', f.ReadChar());
            Assert.Equal("rest of line", f.ReadlnString());
            // SeekEoln skips the two blanks and stops at '7', which is not a line end.
            // ReadlnInteger then skips the trailing blanks and the line end.
            Assert.False(f.SeekEoln());
            Assert.Equal(7, f.ReadlnInteger());
            // Three blanks remain, so Eof is false. SeekEof skips them and reaches the end.
            Assert.False(f.Eof());
            Assert.True(f.SeekEof());
            f.Erase();
            CultureInfo.CurrentCulture = culture;
        }

        [Fact]
        public void WordThatIsNotANumberFailsToParse()
        {
            var f = NewText();
            f.Writeln("abc");
            f.Close();
            f.Reset();
            // ReadWord hands "abc" to int.Parse, which throws.
            Assert.Throws<FormatException>(() => f.ReadInteger());
            f.Close();
            f.Erase();
        }

        [Fact]
        public void BinaryFilePositionsSizeAndTruncate()
        {
            var f = new BinaryFile();
            Files.Assign(f, TempName());
            Files.Rewrite(f);
            // An int takes 4 bytes, a long 8 and a byte 1, so 13 in all. The position is left at
            // the end.
            f.Write(1, 2L, (byte)3);
            Assert.Equal(13, f.FileSize());
            Assert.Equal(13, f.FilePos());
            Assert.True(f.Eof());
            f.Close();

            f.Reset();
            Assert.Equal(0, f.FilePos());
            // Position 4 is just past the int, so Truncate keeps only it.
            f.Seek(4);
            Assert.False(f.Eof());
            f.Truncate();
            Assert.Equal(4, f.FileSize());
            f.Close();
            Assert.Equal(4, new FileInfo(f.FullName()).Length);
            f.Erase();
        }

        [Fact]
        public void RenameNamesTheNewFileAndEraseRemovesIt()
        {
            var f = NewText();
            f.Close();
            var newName = TempName();
            // FileInfo.MoveTo points the same FileInfo at the new path, so Name and Erase use the
            // new file.
            f.Rename(newName);
            Assert.Equal(Path.GetFileName(newName), f.Name());
            Assert.True(File.Exists(newName));
            f.Erase();
            Assert.False(File.Exists(newName));
        }

        [Fact]
        public void DiapasonEquality()
        {
            Assert.True(new Diapason(1, 5) == new Diapason(1, 5));
            Assert.True(new Diapason(1, 5) != new Diapason(1, 6));
            Assert.False(new Diapason(1, 5) != new Diapason(1, 5));
            object low = 1;
            // The string literals are interned and so share one reference. The test expects a
            // shared boxed 1 to compare equal and two separate boxes of 1 to compare unequal.
            Assert.True(new Diapason(low, "z") == new Diapason(low, "z"));
            Assert.True(new Diapason((object)1, "z") != new Diapason((object)1, "z"));
        }
    }
}
