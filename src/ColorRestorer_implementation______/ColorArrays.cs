/*
 * Holds one static lock object per channel, made once by the static constructor; Program.Add locks
 * the matching one while adding a row's counts to that channel's array.
 */
namespace ColorRestorer_implementation______
{
    public class ColorArrays
    {
        public static object arrblue;
        public static object arrgreen;
        public static object arrred;
        public void Initialize()
        {
        }
        public ColorArrays() => Initialize();
        static ColorArrays()
        {
            arrblue = new object();
            arrgreen = new object();
            arrred = new object();
        }
    }
}
