/*
 * Recording limit kind; Launch passes it as 0, 1 or 2.
 */
namespace SmartTracing
{
  public enum LimitMode
  {
    None,
    Time,
    Space
  }
}
