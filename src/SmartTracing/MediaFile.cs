/*
 * Holds recording options and works out where media files go: every folder property is rebuilt
 * from the current SaveFolder on each read, so setting SaveFolder moves the video, audio and
 * stream folders with it.
 */
namespace SmartTracing
{
  /// <summary>
  /// Carries the same options as RecordSchedule, without its date.
  /// </summary>
  public class RecordOption
  {
    public StreamingMode StreamMode;
    public LimitMode LimitMode;
    public int LimitValue;
    public int Sensitive;
    public int Decibel;
  }
  public class MediaFile
  {
    private static string _videoExtension = ".wmv";
    private static string _waveExtension = ".wav";
    private static string _defaultCodec = "MSVC";
    public static string SaveFolder
    {
      get
      {
        return _saveFolder;
      }
      set
      {
        _saveFolder = value;
      }
    }
    /// <summary>
    /// Defaults to a "Smart Tracing" folder inside the user's Documents folder.
    /// </summary>
    private static string _saveFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Smart Tracing";
    public static string VideoSaveFolder
    {
      get
      {
        // The trailing backslash lets callers append a file name directly.
        return _saveFolder + @"\Video\";
      }
    }
    public static string AudioSaveFolder
    {
      get
      {
        return _saveFolder + @"\Audio\";
      }
    }
    public static string AvSaveFolder
    {
      get
      {
        return _saveFolder + @"\AVStream\";
      }
    }
    public static string VideoExtension
    {
      get
      {
        return _videoExtension;
      }
    }
    public static string WaveExtension
    {
      get
      {
        return _waveExtension;
      }
    }
    public static string DefaultCodec
    {
      get
      {
        return _defaultCodec;
      }
    }
    public static string GetSaveFolder( StreamingMode mode )
    {
      switch ( mode )
      {
        case StreamingMode.Video: return VideoSaveFolder;
        case StreamingMode.Audio: return AudioSaveFolder;
        case StreamingMode.AvStream: return AvSaveFolder;
        // Any mode outside the three known ones yields an empty string rather than a folder.
        default: return string.Empty;
      }
    }
  }


}
