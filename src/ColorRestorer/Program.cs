namespace ColorRestorer
{
    /// <summary>
    /// Declares no members; the range finding is done in ChannelRangeFinder.
    /// </summary>
    public class Program
    {
    }
}
