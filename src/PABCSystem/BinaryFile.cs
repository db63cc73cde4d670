/*
 * Adds file position, size and seeking to the base binary file, each forwarded with itself to
 * PABCSystem.
 */
namespace PABCSystem
{
    public sealed class BinaryFile : AbstractBinaryFile
    {
        public void Initialize2()
        {
        }
        /// <summary>
        /// The base constructor runs first and calls Initialize, and then this constructor calls
        /// Initialize2.
        /// </summary>
        public BinaryFile() => Initialize2();
        public override string ToString()
        {
            return "file";
        }
        public long FilePos()
        {
            return PABCSystem.FilePos(this);
        }
        public long FileSize()
        {
            return PABCSystem.FileSize(this);
        }
        public void Seek(long n)
        {
            PABCSystem.Seek(this,n);
        }
    }
}
