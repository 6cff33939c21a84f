using System;
namespace SmartTracing
{
  /// <summary>
  /// This define record schedule.
  /// </summary>
  public struct RecordSchedule
  {

    /// <summary>
    /// The date, hour and minute of this value decide when the job fires.
    /// </summary>
    public DateTime Date;
    public StreamingMode StreamMode;
    public LimitMode LimitMode;
    public int LimitValue;
    public int Sensitive;
    public int Decibel;

  }
}
