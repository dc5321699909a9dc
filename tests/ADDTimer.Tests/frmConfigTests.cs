using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Xunit;

namespace ADDTimer.Tests
{
  public class frmConfigTests
  {
    [Fact]
    public void shortcutStartsTheTimerWithItsFile()
    {
      Program.timerResources = new ResourceManager("ADDTimer.ADDTimer", typeof(Program).Assembly);
      string exe = typeof(Program).Assembly.Location;
      string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      Directory.CreateDirectory(folder);
      string timerFile = Path.Combine(folder, "green tea.atf");
      string shortcut = Path.Combine(folder, "green tea.lnk");

      using (frmConfig form = new frmConfig())
      {
        typeof(frmConfig).GetMethod("createShortcut", BindingFlags.Instance | BindingFlags.NonPublic)
          .Invoke(form, new object[] { exe, timerFile, shortcut });
      }

      Assert.Contains("Exec=" + exe + " \"" + timerFile + "\"", File.ReadAllLines(shortcut));
    }
  }
}
