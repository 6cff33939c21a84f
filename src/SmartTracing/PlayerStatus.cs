/*
 * Lists four player states, numbered 0 to 3 in declared order.
 */
namespace SmartTracing
{
  public enum PlayerStatus
  {
    Record,
    Play,
    Stop,
    Pause
  }
}
