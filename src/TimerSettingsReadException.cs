using System;

namespace ADDTimer
{
  /// <summary>
  /// Thrown when a timer file can't be read. FailedSetting names the step that failed.
  /// </summary>
  class TimerSettingsReadException : Exception
  {
    public string FailedSetting { get; set; }

    public TimerSettingsReadException(string message) : base(message)
    {
    }
  }
}
