using System;

namespace ADDTimer
{
  /// <summary>
  /// Thrown when a timer file can't be written. FailedSetting names the step that failed.
  /// </summary>
  class TimerSettingsWriteException : Exception
  {
    public string FailedSetting { get; set; }

    public TimerSettingsWriteException(string message) : base(message)
    {
    }
  }
}
