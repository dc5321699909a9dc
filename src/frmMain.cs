using System;
using System.Drawing;
using System.Windows.Forms;
using System.Speech.Synthesis;

namespace ADDTimer
{
  public partial class frmMain : Form
  {
    private Timer tmrMain;
    private Timer tmrPaint;
    private Label timeLeft;
    private Button startStop;
    private Button resetTimer;
    private Font labelFont;
    private Font startStopButtonFont;
    private int TimerTime;
    private string timerDoneText;
    private bool waitingForReset;
    private ADDTimerSettings settings;
    private bool canSpeak;
    private bool shouldMaximize;
    private SpeechSynthesizer timerVoice;
    private HelpProvider helpLauncher;
    private Font timeLeftFont;
    private NotifyIcon mainNotifyIcon;
    private bool wasMaximized;
    private DateTime previousTimeStamp;
    private TimeSpan hourGlass;

    public frmMain()
    {
      // Set before InitializeComponent, which then applies a 292x173 client size and a 300x200
      // minimum.
      Size = new Size(Program.DEFAULT_WIDTH, Program.DEFAULT_HEIGHT);

      FormBorderStyle = FormBorderStyle.Sizable;
      this.AllowDrop = false;
      AllowTransparency = true;
      MaximizeBox = true;
      SizeGripStyle = SizeGripStyle.Show;

      canSpeak = false;

      shouldMaximize = false;

      mainNotifyIcon = new NotifyIcon();
      mainNotifyIcon.Text = Application.ProductName;
      mainNotifyIcon.Icon = this.Icon;
      mainNotifyIcon.BalloonTipTitle = Application.ProductName + "  v " +
                                      Application.ProductVersion;
      mainNotifyIcon.BalloonTipText = Application.ProductName;
      mainNotifyIcon.BalloonTipIcon = ToolTipIcon.Info;

      wasMaximized = false;

      labelFont = new Font(FontFamily.GenericSansSerif, Program.LARGE_FONT_SIZE); // instantiate a (large) font...
      startStopButtonFont = new Font(FontFamily.GenericSansSerif, Program.SMALL_FONT_SIZE); // instantiate a (small) font...
      timeLeftFont = new Font(FontFamily.GenericSansSerif, Program.LARGE_FONT_SIZE); // instantiate a label font...

      // set labels...
      timeLeft = new Label();
      startStop = new Button();
      resetTimer = new Button();

      timeLeft.Font = timeLeftFont;

      startStop.Font = startStopButtonFont;
      resetTimer.Font = startStopButtonFont;

      this.Controls.Add(timeLeft);
      this.Controls.Add(startStop);
      this.Controls.Add(resetTimer);

      InitializeComponent();

      // Read errors are handled by the step that failed. Each case shows a message and resets only
      // the setting it concerns, so values read before the failure stay.
      try
      {
        settings = new ADDTimerSettings();
        settings.settingsFile = getSettingsFileArg();
        settings.readFile();
      }
      catch (TimerSettingsReadException ex)
      {
        switch (ex.FailedSetting)
        {
          case "readFileOpen":
            {
              MessageBox.Show(ex.Message, Program.timerResources.GetString("OpenError"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
              break;
            }
          case "ReadMessage":
            {
              MessageBox.Show(ex.Message, Program.timerResources.GetString("ReadMessageError"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
              settings.message = "Times up!";
              break;
            }
          case "ReadDuration":
            {
              MessageBox.Show(ex.Message, Program.timerResources.GetString("ReadDurationError"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
              settings.duration = Program.DEFAULT_DURATION;
              break;
            }
          case "ReadAutostart":
            {
              MessageBox.Show(ex.Message, Program.timerResources.GetString("ReadAutoStartError"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
              settings.autostart = false;
              break;
            }
          case "ReadSpeak":
            {
              MessageBox.Show(ex.Message, Program.timerResources.GetString("ReadShouldSpeakError"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
              settings.speechEnabled = false;
              break;
            }
          // This failure is handled without a message, and the window falls back to not maximized.
          case "ReadLaunchMaximized":
            {
              // Don't tell the user there was a problem, fail silently here and go with
              // a small configuration window.
              settings.launchMaximized = false;  // fall back to default value
              break;
            }
          default:
            {
              MessageBox.Show(ex.Message, Program.timerResources.GetString("OpenError"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
              settings.message = Program.timerResources.GetString("DefaultMessage");
              settings.duration = Program.DEFAULT_DURATION;
              settings.autostart = false;
              settings.speechEnabled = false;
              break;
            }
        }
      }

      // These values are copied once after reading, so later changes to settings do not affect the
      // running countdown.
      timerDoneText = settings.message;
      TimerTime = settings.duration;

      canSpeak = settings.speechEnabled;

      shouldMaximize = settings.launchMaximized;

      // hourGlass holds the remaining time, built from whole seconds, e.g. 90 gives 00:01:30.
      hourGlass = new System.TimeSpan(0, 0, 0, TimerTime);  // instantiate an hour glass...
      // This is the baseline for the first tick's elapsed-time measurement.
      previousTimeStamp = System.DateTime.Now;

      // set up my help provider...
      helpLauncher = new HelpProvider();
      helpLauncher.HelpNamespace = "ADDTimerHelp.chm";

      helpLauncher.SetHelpNavigator(timeLeft, HelpNavigator.Topic);
      helpLauncher.SetHelpNavigator(startStop, HelpNavigator.Topic);
      helpLauncher.SetHelpNavigator(resetTimer, HelpNavigator.Topic);

      helpLauncher.SetHelpKeyword(timeLeft, "htDocs\\basicoperation.htm");
      helpLauncher.SetHelpKeyword(startStop, "htDocs\\basicoperation.htm");
      helpLauncher.SetHelpKeyword(resetTimer, "htDocs\\basicoperation.htm");

      tmrMain = new Timer(); // create a new timer... the main timer...
      tmrPaint = new Timer(); // create a new timer... the paint timer...
      tmrMain.Interval = Program.MAIN_TIMER_INTERVAL;
      tmrPaint.Interval = Program.PAINT_INTERVAL;
      // The main timer stays off until Load enables it according to autostart.
      tmrMain.Stop();

      timerVoice = new SpeechSynthesizer();

      Text = settings.title + timerDoneText;

      waitingForReset = false;

      // The layout uses the Size set above, so this must come after the controls exist.
      layOutForm();  // size and place the components in the main window...

    }

    private void mainNotifyIcon_DoubleClick(object sender, EventArgs e)
    {
      // get restored.
      restoreForm();
    }

    private void restoreForm()
    {
      Show();
      if (wasMaximized)
      {
        WindowState = FormWindowState.Maximized;
      }
      else
      {
        WindowState = FormWindowState.Normal;
      }
      StartPosition = FormStartPosition.WindowsDefaultLocation;
    }

    private void frmMain_Load(object sender, EventArgs e)
    {
      // Handlers are attached in Load, so no tick or click arrives before the controls are
      // configured.
      tmrMain.Tick += new EventHandler(tmrMain_Tick);
      tmrPaint.Tick += new EventHandler(tmrPaint_Tick);
      startStop.Click += new EventHandler(startStop_Click);
      resetTimer.Click += new EventHandler(resetTimer_Click);
      mainNotifyIcon.DoubleClick += new EventHandler(mainNotifyIcon_DoubleClick);

      timeLeft.TextAlign = ContentAlignment.MiddleCenter;

      startStop.Text = settings.startText;  // "Start"
      resetTimer.Text = settings.resetText;  //"Reset";

      timeLeft.Text = timeLeftString();

      // The paint timer always runs, even while paused, so the display follows resets and the done
      // state.
      tmrPaint.Enabled = true;

      if (settings.launchMaximized)
      {
        wasMaximized = true;
        WindowState = FormWindowState.Maximized;
      }

      if (settings.autostart)
      {
        tmrMain.Enabled = true;
        startStop.Text = settings.stopText;  // "Stop";
      }
      else
      {
        tmrMain.Enabled = false;
        startStop.Text = settings.startText;  //"Start";
      }

      startStop.Focus();  // default button
    }

    // ----------------------------------------------------------
    // The "paint" timer... just makes sure that we regenerate
    // the output strings and replace the text... it gets displayed
    // as a label text... so therefore, refreshed as a label text...
    // ----------------------------------------------------------
    private void tmrPaint_Tick(object sender, EventArgs e)
    {
      // After time runs out, the done text stays on screen until Reset clears waitingForReset.
      if (waitingForReset)
      {
        mainNotifyIcon.Text = settings.doneText; // displayText;
        timeLeft.Text = settings.doneText;  // displayText;
      }
      else
      {
        if (mainNotifyIcon.Visible)
        {
          // The tray tooltip is updated only while the icon is shown.
          mainNotifyIcon.Text = timeLeftString();
        }
        timeLeft.Text = timeLeftString();
      }
    }

    // ------------------------------------------------------------
    // Counts down by the real time elapsed since the previous
    // tick, so the countdown does not depend on the tick interval.
    // ------------------------------------------------------------
    private void tmrMain_Tick(object sender, EventArgs e)
    {
      System.TimeSpan timeDifference;
      System.DateTime timeNow;

      timeNow = System.DateTime.Now;

      // Subtracting the real elapsed time keeps the countdown accurate when ticks arrive late,
      // e.g. a tick 450 ms after the previous one removes 450 ms, not 300.
      timeDifference = timeNow.Subtract(previousTimeStamp);

      previousTimeStamp = timeNow;  // update our time stamp

      // check to see... if the clock is still running?
      if (hourGlass.TotalSeconds > 0)
      {
        hourGlass = hourGlass.Subtract(timeDifference);
      }
      else
      {
        // timesUp runs on the first tick after the remaining time reaches zero or below, up to one
        // interval after the actual end.
        timesUp();
      }
    }

    // ---------------------------------------------
    // Reset timer event handler.
    // ---------------------------------------------
    private void resetTimer_Click(object sender, EventArgs e)
    {
      // reset the timer...
      resetMainTimer();
    }

    // ---------------------------------------------
    // Start and stop event handler.
    // ---------------------------------------------
    private void startStop_Click(object sender, EventArgs e)
    {
      // Start/Pause toggles only while time remains.
      if (hourGlass.TotalSeconds > 0)
      {
        tmrMain.Enabled = !tmrMain.Enabled;
        if (tmrMain.Enabled)
        {
          startStop.Text = settings.stopText; // "Stop";
          // The stamp is reset on resume so the time spent paused is not subtracted on the next
          // tick.
          previousTimeStamp = System.DateTime.Now;
        }
        else
        {
          startStop.Text = settings.startText; //"Start";
        }
      }
      else
      {
        tmrMain.Enabled = false;
        timeLeft.Text = Program.STARTUP_TIMER_TEXT;
      }
    }

    // ------------------------------------------------------
    // This is called when the form closes.
    // ------------------------------------------------------
    private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      tmrPaint.Enabled = false;
      tmrMain.Enabled = false;
      settings = null;
    }

    // ------------------------------------------------------
    // This is called when the time runs out.
    // This displays the done text in the window...
    // and a message box appears.
    // ------------------------------------------------------
    private void timesUp()
    {
      string warningState = Program.STRING_OF_NOTHING;

      // The window is restored first so the message box and done text are visible.
      if (WindowState == FormWindowState.Minimized)
      {
        restoreForm();
      }

      try
      {
        // The main timer is stopped first so that ticks during the blocking Speak and MessageBox
        // calls cannot enter timesUp again.
        tmrMain.Enabled = false;
        waitingForReset = true;
        startStop.Text = settings.startText;
        // The remaining time is refilled so that Start runs the full duration again.
        hourGlass = new System.TimeSpan(0, 0, 0, TimerTime);

        timeLeft.Text = settings.doneText;

        if (canSpeak)
        {
          // Speak is synchronous and blocks the UI thread until the message has been spoken.
          timerVoice.Speak(timerDoneText);
        }

      }
      catch
      {
        // Any failure above adds "* " to the message box title, and the message still appears.
        warningState = Program.STAR_STRING;
      }

      finally  // always pop this message up...
      {
        MessageBox.Show(timerDoneText, Program.timerResources.GetString("ApplicationTitle") + warningState,
        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    // ---------------------------------------------------------------
    // This function is used to layout the form components around
    // in the main window.
    // ---------------------------------------------------------------
    private void layOutForm()
    {
      int widthWork = this.Width;
      int heightWork = this.Height;

      // The small layout is used when either dimension is under 500.
      if ((this.Width < Program.SM2LG_WIDTH_THRESHOLD) || (this.Height < Program.SM2LG_HEIGHT_THRESHOLD))
      {
        // In the case of smaller form...
        // Make label smaller font...
        timeLeft.Size = new Size(Convert.ToInt16(widthWork * Program.WIDTH_PADDING_PERCENT),
        Convert.ToInt16(heightWork * Program.HEIGHT_PADDING_PERCENT_FOR_SMALLFORM));

        timeLeft.Location = new Point(Program.H_PADDING, Program.V_PADDING);
        startStop.Size = new Size(Convert.ToInt16(widthWork * Program.START_BUTTON_WIDTH_PERCENT_SMALLFORM),
        Program.BUTTON_HEIGHT);

        // The buttons sit 40 px above the outer height, e.g. height 200 puts their top at 200 - 45
        // - 40 = 115.
        startStop.Location = new Point(Program.H_PADDING, heightWork - startStop.Height - 40);
        // Reset takes the width left after Start minus 25 px, e.g. width 300 gives Start 180 and
        // Reset 300 - 180 - 25 = 95.
        resetTimer.Size = new Size(widthWork - startStop.Width - (Program.H_PADDING * Program.THREE_BUTTONS_WIDE_FACTOR),
        Program.BUTTON_HEIGHT);

        resetTimer.Location = new Point(startStop.Left + startStop.Width + Program.H_PADDING, startStop.Top);

        // Adjust font inside of label, releasing the one it replaces...
        Font replacedFont = timeLeft.Font;
        timeLeft.Font = new Font(FontFamily.GenericSansSerif, Program.LARGE_FONT_SIZE);
        replacedFont.Dispose();
      }
      else
      {
        // In the case of a larger form...
        // make the label bigger...
        timeLeft.Size = new Size(Convert.ToInt16(widthWork * Program.WIDTH_PADDING_PERCENT),
        Convert.ToInt16(heightWork * Program.HEIGHT_PADDING_PERCENT_FOR_LARGEFORM));

        // The label is centred in both directions within the form's outer size.
        timeLeft.Location = new Point(Convert.ToInt16((widthWork / 2) - (timeLeft.Size.Width / 2)),
        Convert.ToInt16((heightWork / 2) - (timeLeft.Size.Height / 2)));

        startStop.Size = new Size(Convert.ToInt16(widthWork * Program.START_BUTTON_WIDTH_PERCENT_LARGEFORM),
        Program.BUTTON_HEIGHT);

        startStop.Location = new Point(Program.H_PADDING, heightWork - startStop.Height - 40);
        resetTimer.Size = new Size(widthWork - startStop.Width - (Program.H_PADDING * Program.THREE_BUTTONS_WIDE_FACTOR),
        Program.BUTTON_HEIGHT);

        resetTimer.Location = new Point(startStop.Left + startStop.Width + Program.H_PADDING, startStop.Top);

        // Adjust font inside of label, releasing the one it replaces...
        Font replacedFont = timeLeft.Font;
        timeLeft.Font = new Font(FontFamily.GenericSansSerif, Program.HUGE_FONT_SIZE);
        replacedFont.Dispose();
      }
    }

    // ---------------------------------------------------
    // Convert timeSpan into a string form...
    // so it can be displayed... The final displayed
    // value is labeled as timeLeftText... This helps
    // us to do Microsoft .Net string formatting from
    // the numbers we generate for the timer.
    // ---------------------------------------------------
    private string timeLeftString()
    {
      // Truncates to whole seconds, e.g. 59.7 s shows 00:00:59.
      System.TimeSpan timeSpan = new TimeSpan(0, 0, 0, (int)hourGlass.TotalSeconds);

      return timeSpan.ToString();
    }

    /// <summary>
    /// Returns the first command-line argument, taken as the settings file path.
    /// </summary>
    private string getSettingsFileArg()
    {
      string myArgs = string.Empty;
      string[] clArgs;

      clArgs = Environment.GetCommandLineArgs();

      if (clArgs.Length > 1 && clArgs.Length < Program.MAX_COMMAND_LENGTH)
      {
        myArgs = clArgs[1];  // the first element is the executable, whereas the second is the first command line argument...
      }
      return myArgs;
    }

    // Reset the timers...
    private void resetMainTimer()
    {
      if (tmrMain.Enabled)
      {
        tmrMain.Enabled = false;
      }
      // The remaining time is refilled from the duration read at start-up.
      hourGlass = new System.TimeSpan(0, 0, 0, TimerTime);
      startStop.Text = settings.startText; // "Start";
      waitingForReset = false;
    }

    private void frmMain_Resize(object sender, EventArgs e)
    {
      // When the timer app window is minimized...
      // use the task bar tray to show it as running...
      // Done in a simple although not really elegant way
      // using a NotifyIcon component...
      if (FormWindowState.Minimized == this.WindowState)
      {
        // Minimizing hides the form and shows the tray icon. Double-clicking the icon calls
        // restoreForm.
        mainNotifyIcon.Icon = this.Icon;
        mainNotifyIcon.BalloonTipTitle = Application.ProductName + " " + WindowState.ToString();
        mainNotifyIcon.BalloonTipText = Application.ProductName + " "
          + Program.timerResources.GetString("NotificationBalloonText");
        mainNotifyIcon.Visible = true;
        mainNotifyIcon.ShowBalloonTip(Program.NOTIFICATION_TIMEOUT_MS);
        this.Hide();
      }
      else if (FormWindowState.Normal == this.WindowState)
      {
        wasMaximized = false;
        if (mainNotifyIcon != null)
        {
          mainNotifyIcon.Visible = false;
        }
      }
      else if (FormWindowState.Maximized == this.WindowState)
      {
        // Remembered so that restoreForm can bring the window back maximized.
        wasMaximized = true;
      }

      // This runs on every resize, including minimize, so the controls always match the current
      // size.
      layOutForm();  // do this on any monitor resizing so that the form gets better placement
    }

    private void frmMain_SizeChanged(object sender, EventArgs e)
    {
    }
  }
}
