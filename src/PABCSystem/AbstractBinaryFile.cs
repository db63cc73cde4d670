/*
 * Holds a binary file's FileInfo, stream, reader and writer, and forwards each file operation to
 * the static PABCSystem routine of the same name, passing itself. The state lives here while the
 * work happens there.
 */
using System.IO;

namespace PABCSystem
{
    public class AbstractBinaryFile
    {
        internal FileInfo FileDetails;
        internal FileStream FileStream;
        internal BinaryReader Reader;
        internal BinaryWriter Writer;
        public void Initialize()
        {
        }
        public AbstractBinaryFile() => Initialize();
        public void Close()
        {
            PABCSystem.Close(this);
        }
        public void Truncate()
        {
            PABCSystem.Truncate(this);
        }
        public bool Eof()
        {
            return PABCSystem.Eof(this);
        }
        public void Erase()
        {
            PABCSystem.Erase(this);
        }
        public void Rename(string newname)
        {
            PABCSystem.Rename(this,newname);
        }
        public void Write(params object[] vals)
        {
            PABCSystem.Write(this,vals);
        }
        public void Reset()
        {
            PABCSystem.Reset(this);
        }
        public string Name()
        {
            // Name gives the file name without its directory and FullName gives the full path,
            // both read from FileDetails, which must be set first or the call throws
            // NullReferenceException.
            return FileDetails.Name;
        }
        public string FullName()
        {
            return FileDetails.FullName;
        }
    }
}
