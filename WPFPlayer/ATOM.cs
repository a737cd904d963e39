namespace WPFPlayer
{
  /// <summary>
  /// MP4 の Box (Atom) の共通項目
  /// </summary>
  public class ATOM
  {
    public string Name { get; set; }
    public long Address { get; set; }
    public uint Size { get; set; }
    public int Level { get; set; }
  }
}
