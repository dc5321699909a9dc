/*
 * Names two time units, with seconds as 0 and minutes as 1.
 */
namespace ADDTimer
{
  enum unitsOfTime
  {
    seconds = 0,
    minutes = 1,
  }
}
