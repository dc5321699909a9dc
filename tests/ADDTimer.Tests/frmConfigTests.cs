/*
 * Drives frmConfig without a user by calling its private createShortcut and cmdSave_Click methods
 * through reflection. The constructor sets the resource manager first, since the forms read their
 * strings from it. One test checks the shortcut's command line. The other clicks Save while a
 * Windows Forms timer answers each modal dialog, then compares the titles seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace ADDTimer.Tests
{
  public class frmConfigTests
  {
    // The forms read their strings through Program.timerResources, which Main would set.
    public frmConfigTests()
    {
      Program.timerResources = new ResourceManager("ADDTimer.ADDTimer", typeof(Program).Assembly);
    }

    [Fact]
    public void shortcutStartsTheTimerWithItsFile()
    {
      string exe = typeof(Program).Assembly.Location;
      string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      Directory.CreateDirectory(folder);
      // The space in the name means the file argument must be quoted; here the shortcut is a
      // desktop-entry text file, so the expected line is Exec= plus the program path, a space and
      // the quoted timer path.
      string timerFile = Path.Combine(folder, "green tea.atf");
      string shortcut = Path.Combine(folder, "green tea.lnk");

      using (frmConfig form = new frmConfig())
      {
        typeof(frmConfig).GetMethod("createShortcut", BindingFlags.Instance | BindingFlags.NonPublic)
          .Invoke(form, new object[] { exe, timerFile, shortcut });
      }

      Assert.Contains("Exec=" + exe + " \"" + timerFile + "\"", File.ReadAllLines(shortcut));
    }

    // Clicks Save and answers each dialog it opens: the save dialog gets timerFile, or is cancelled
    // when there is none, and every message box is closed. Returns the dialogs' titles in order.
    private static string dialogsOnSave(string timerFile)
    {
      List<string> titles = new List<string>();
      using (frmConfig form = new frmConfig())
      using (Timer answer = new Timer())
      {
        // A Windows Forms timer ticks on the UI thread, and a modal dialog's own message loop
        // keeps dispatching those ticks, so the handler reaches each dialog while cmdSave_Click is
        // still blocked in it.
        answer.Interval = 200;
        answer.Tick += (sender, e) =>
        {
          // ToArray takes a snapshot because closing a dialog changes Application.OpenForms while
          // the loop runs.
          foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
          {
            titles.Add(dialog.Text);
            if (dialog.Text == "Save As" && timerFile != null)
            {
              // The editable combo box is the dialog's file name box; its Text is set before Save
              // is clicked.
              dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = timerFile;
              dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            }
            else
            {
              dialog.DialogResult = DialogResult.Cancel;
            }
          }
        };
        answer.Start();
        typeof(frmConfig).GetMethod("cmdSave_Click", BindingFlags.Instance | BindingFlags.NonPublic)
          .Invoke(form, new object[] { form, EventArgs.Empty });
      }
      return string.Join(", ", titles);
    }

    [Theory]
    [InlineData(null, "Save As")]
    [InlineData("/sys/timer.atf", "Save As, Save error")]
    public void noShortcutIsOfferedWithoutAWrittenTimerFile(string timerFile, string dialogs)
    {
      Assert.Equal(dialogs, dialogsOnSave(timerFile));
    }
  }
}
