using System;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;


namespace ADDTimer
{
  /// <summary>
  /// Holds the shared sizing and timing constants, and the culture and resource manager that every
  /// form reads its strings from.
  /// </summary>
  static class Program
  {
    // -------------------------------------------------------------
    // Constants
    // -------------------------------------------------------------

    public const int  DEFAULT_WIDTH = 300;
    public const int  DEFAULT_HEIGHT = 200;

    public const int  DEFAULT_WIDTH_WIDE = 500;

    public const int  SM2LG_WIDTH_THRESHOLD = 500;
    public const int  SM2LG_HEIGHT_THRESHOLD = 500;

    public const int  NOTIFICATION_TIMEOUT_MS = 300;  // tool balloon timeout

    public const int  DEFAULT_DURATION = 60;  // Timer of 60 seconds

    public const float HUGE_FONT_SIZE = 80;   // huge font
    public const float LARGE_FONT_SIZE = 40;   // large font
    public const float SMALL_FONT_SIZE = 20;   // smaller font

    /// <summary>
    /// The countdown subtracts the real elapsed time, so this interval only sets how often the
    /// remaining time is updated, not how fast it runs.
    /// </summary>
    public const int  MAIN_TIMER_INTERVAL = 300;

    public const int   DEFAULT_CHECK_WIDTH = 120;

    public const int  PAINT_INTERVAL = 150;

    public const string STARTUP_TIMER_TEXT = "00:00:00";

    public const string STRING_OF_NOTHING = "";
    public const string STAR_STRING = "* ";

    // For padding around the form.
    public const int H_PADDING = 5;
    public const int V_PADDING = 5;

    public const double WIDTH_PADDING_PERCENT = 0.92;
    public const double HEIGHT_PADDING_PERCENT_FOR_SMALLFORM = 0.5;
    public const double HEIGHT_PADDING_PERCENT_FOR_LARGEFORM= 0.3;

    public const double START_BUTTON_WIDTH_PERCENT_SMALLFORM = 0.6;
    public const double START_BUTTON_WIDTH_PERCENT_LARGEFORM = 0.9;

    public const int  BUTTON_HEIGHT = 45;

    public const int  THREE_BUTTONS_WIDE_FACTOR = 5;

    public const int MILLISECONDS_IN_SECOND = 1000;

    public const int  MAX_COMMAND_LENGTH = 32767;

    public const int  MAX_TIMER_DURATION = 86400;  // seconds in a day
    /// <summary>
    /// This equals MAX_TIMER_DURATION times MILLISECONDS_IN_SECOND: 86400 * 1000.
    /// </summary>
    public const int  MAX_TIMER_DURATION_MS = 86400000;  // milliseconds in a day



    public static CultureInfo timerCulture;   // The Culture information.
    public static ResourceManager timerResources;  // The resource manager


    /// <summary>
    /// Main entrypoint for the ADD per second timer.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      //  Get the current UI culture
      try
      {
        // Only en-US and es-MX get their own culture. Every other installed UI culture falls back
        // to the invariant culture, so lookups resolve to the neutral resources.
        switch (CultureInfo.InstalledUICulture.Name)
        {
          case "en-US":  // English language and American dialect
          {
            timerCulture = new CultureInfo("en-US");
            break;
          }
          case "es-MX":  // Spanish language and Mexican dialect
          {
            timerCulture = new CultureInfo("es-MX");
            break;
          }
          default:  // Default to the invariant culture
          {
            timerCulture = CultureInfo.InvariantCulture;
            break;
          }
        }
        // Both cultures are set before any form is created, so resource lookups made while the
        // forms are built already use timerCulture.
        System.Windows.Forms.Application.CurrentCulture = timerCulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = timerCulture;
      }
      catch (System.ArgumentException)
      {
        // If creating the culture throws, the invariant culture is recorded, but the thread
        // cultures are left as they were.
        timerCulture = System.Globalization.CultureInfo.InvariantCulture;
      }
      // The base name must match the embedded resource name that the generated ADDTimer class also
      // uses.
      timerResources = new ResourceManager("ADDTimer.ADDTimer", Assembly.GetExecutingAssembly());

      // With no arguments the setup window runs. Any argument is taken as a settings file, and the
      // countdown window runs instead.
      if (checkForNoArgs() == true)
      {
        // Run main timer configuration form.
        Application.Run(new frmConfig());
      }
      else
      {
        // Run main timer form.
        Application.Run(new frmMain());
      }
    }

    private static bool checkForNoArgs()
    {
      string[] clArgs;

      clArgs = Environment.GetCommandLineArgs();
      // Element 0 is the executable path, so a length of 1 means the user passed no arguments.
      if (clArgs.Length <= 1)
      {
        return true;
      }
      return false;  // otherwise default to false
    }

  }
}
