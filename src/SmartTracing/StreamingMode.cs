namespace SmartTracing
{
  /// <summary>
  /// Supported the stream mode to record media.
  /// </summary>
  public enum StreamingMode
  {
    /// <summary>
    /// The recorder gets these values as integers, so their order matters.
    /// </summary>
    Video,
    Audio,
    AvStream
  }
}
