namespace MPlayer_FormVer.DataClass
{
    /// <summary>
    /// No members; serves as the element type of Events and StartFiles.
    /// </summary>
    public class EventData
    {
    }
}
