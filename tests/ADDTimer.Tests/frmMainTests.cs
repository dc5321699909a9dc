/*
 * Runs ADDTimer.exe under mono as a separate process with a one-second, autostarting, speaking
 * timer file and waits for its message. Speak writes its text to standard output in this build, so
 * the spoken message is read from the child's redirected output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ADDTimer.Tests
{
  public class frmMainTests
  {
    [Fact]
    public void timerFileCountsDownAndSpeaksItsMessage()
    {
      string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".atf");
      ADDTimerSettings settings = new ADDTimerSettings();
      settings.settingsFile = path;
      settings.message = "Kettle boiled";
      settings.duration = 1;
      settings.autostart = true;
      settings.speechEnabled = true;
      settings.writeFile();

      // The test assembly runs from a shadow copy, so the program is taken from the output folder.
      string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ADDTimer.exe");
      ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + path + "\"");
      start.UseShellExecute = false;
      start.RedirectStandardOutput = true;
      string spoken = "";
      using (Process timer = Process.Start(start))
      {
        // Lines arrive on another thread and are appended to spoken; the null Data at end of
        // stream adds nothing.
        timer.OutputDataReceived += (sender, e) => spoken += e.Data;
        timer.BeginOutputReadLine();
        Stopwatch waited = Stopwatch.StartNew();
        // Stops once the message is seen, the process ends or 30 seconds pass; a timer still
        // running is then killed so it is not left open.
        while (!spoken.Contains("Kettle boiled") && !timer.HasExited && waited.Elapsed.TotalSeconds < 30)
        {
          System.Threading.Thread.Sleep(200);
        }
        if (!timer.HasExited)
        {
          Process.GetProcessById(timer.Id).Kill();
        }
        timer.WaitForExit();
      }
      Assert.Contains("Kettle boiled", spoken);
    }
  }
}
