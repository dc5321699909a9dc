/*
 * Checks ADDTimerSettings by writing small timer files to the temp folder and reading them back. A
 * saved file must round-trip every setting. A bad value or broken XML must raise
 * TimerSettingsReadException, either naming the failing step or carrying the XML error text. The
 * message and duration setters must clamp their inputs. Files are made with Path.GetTempFileName
 * or a fresh GUID name and are left in place afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace ADDTimer.Tests
{
  public class ADDTimerSettingsTests
  {
    private static string tempFile(string contents)
    {
      string path = Path.GetTempFileName();
      File.WriteAllText(path, contents);
      return path;
    }

    /// <summary>
    /// Builds a version 1 file with the message Tea and the other four values inserted as raw text,
    /// so a test can spoil exactly one of them; nothing is escaped, so values must not contain XML
    /// markup.
    /// </summary>
    private static string timerFile(string duration, string autostart, string speak, string maximized)
    {
      return tempFile("<ADDtimerSettings version=\"1\"><message>Tea</message><duration>" + duration
        + "</duration><autostart>" + autostart + "</autostart><speak>" + speak
        + "</speak><launchmaximized>" + maximized + "</launchmaximized></ADDtimerSettings>");
    }

    /// <summary>
    /// Points a fresh settings object at the file and returns the exception readFile throws; the
    /// test fails if readFile succeeds or throws any other type.
    /// </summary>
    private static TimerSettingsReadException readError(string path)
    {
      ADDTimerSettings settings = new ADDTimerSettings();
      settings.settingsFile = path;
      return Assert.Throws<TimerSettingsReadException>(() => settings.readFile());
    }

    [Fact]
    public void savedTimerFileReadsBackTheSameSettings()
    {
      string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".atf");
      ADDTimerSettings saved = new ADDTimerSettings();
      saved.settingsFile = path;
      saved.message = "Tea is ready";
      saved.duration = 300;
      saved.autostart = true;
      saved.speechEnabled = true;
      saved.launchMaximized = true;
      saved.writeFile();

      ADDTimerSettings read = new ADDTimerSettings();
      read.settingsFile = path;
      read.readFile();

      Assert.Equal("Tea is ready", read.message);
      Assert.Equal(300, read.duration);
      Assert.True(read.autostart);
      Assert.True(read.speechEnabled);
      Assert.True(read.launchMaximized);
    }

    /// <summary>
    /// Each row spoils one value with a word that is neither a number nor a boolean, and the
    /// exception must name that value's read step, e.g. duration ten gives ReadDuration.
    /// </summary>
    [Theory]
    [InlineData("ten", "true", "true", "true", "ReadDuration")]
    [InlineData("10", "maybe", "true", "true", "ReadAutostart")]
    [InlineData("10", "true", "maybe", "true", "ReadSpeak")]
    [InlineData("10", "true", "true", "maybe", "ReadLaunchMaximized")]
    public void badValueNamesTheStepThatFailed(string duration, string autostart, string speak, string maximized,
      string failedSetting)
    {
      Assert.Equal(failedSetting, readError(timerFile(duration, autostart, speak, maximized)).FailedSetting);
    }

    [Fact]
    public void malformedXmlGivesTheXmlError()
    {
      TimerSettingsReadException ex = readError(tempFile("<ADDtimerSettings><message>Tea</duration>"));
      Assert.StartsWith(ADDTimer.XMLError, ex.Message);
    }

    [Fact]
    public void missingFileGivesTheOpenStep()
    {
      // A GUID name in the temp folder that was never created, so opening it fails at the
      // readFileOpen step.
      TimerSettingsReadException ex = readError(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".atf"));
      Assert.Equal("readFileOpen", ex.FailedSetting);
    }

    [Fact]
    public void messageSetterKeepsItInBounds()
    {
      ADDTimerSettings settings = new ADDTimerSettings();
      // An empty message must come back as the default, and a 300-character one must be cut to 256
      // characters.
      settings.message = "";
      Assert.Equal(ADDTimer.DefaultMessage, settings.message);
      settings.message = new string('a', 300);
      Assert.Equal(256, settings.message.Length);
    }

    [Fact]
    public void durationSetterKeepsItInBounds()
    {
      ADDTimerSettings settings = new ADDTimerSettings();
      // A negative duration is expected back as its magnitude, -90 giving 90, and 700000 seconds
      // is capped at MAX_DURATION_IN_SECONDS.
      settings.duration = -90;
      Assert.Equal(90, settings.duration);
      settings.duration = 700000;
      Assert.Equal(ADDTimerSettings.MAX_DURATION_IN_SECONDS, settings.duration);
    }
  }
}
