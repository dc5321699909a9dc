/*
 * Holds the timer's settings (done message, duration in seconds, autostart, speech and
 * launch-maximized flags) and moves them to and from an XML file. Setters clamp or default bad
 * values, and readFile routes the values it parses through those setters or straight into the
 * fields. settingsFile must be assigned before readFile or writeFile, since both use mFile as the
 * path. While reading, mCurrentStep records the current step, so any failure is rethrown as
 * TimerSettingsReadException whose FailedSetting names it; frmMain switches on those step names to
 * choose a fallback. writeFile throws only for XML errors and records its other caught failures in
 * errorExists and errorString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ADDTimer
{
  /// <summary>
  /// Settings model shared by the read and write paths; frmMain creates one, sets settingsFile from
  /// the first command-line argument, then calls readFile.
  /// </summary>
  class ADDTimerSettings
  {
    /// <summary>
    /// Written as the root's version attribute by writeFile; readFile parses it back into mVersion.
    /// </summary>
    public const int ATF_VERSION = 1;  // settings file version number...

    public const int MAX_DURATION_IN_SECONDS = 604800; // 60 seconds * 60 minutes * 24 hours * 7 days

    // members
    private string mMessage;
    /// <summary>
    /// Timer length in seconds, kept by the duration setter between 0 and MAX_DURATION_IN_SECONDS.
    /// </summary>
    private int mDuration;
    /// <summary>
    /// Path of the settings file; stays null until settingsFile is assigned, so readFile needs that
    /// assignment first.
    /// </summary>
    private string mFile;
    private bool mAutoStart;
    /// <summary>
    /// Set only by writeFile's non-XML catch blocks and cleared at the start of each write.
    /// </summary>
    private bool mErrorExists;
    private string mErrorString;
    private bool mSpeak;
    /// <summary>
    /// Name of the step in progress, copied into FailedSetting of any exception thrown from here.
    /// </summary>
    private string mCurrentStep;
    private bool mMaximized;
    /// <summary>
    /// Version read from the file's root attribute, or 0 when it does not parse.
    /// </summary>
    private int mVersion;

    public ADDTimerSettings()
    {
      mMessage = ADDTimer.DefaultMessage;
      mDuration = Program.DEFAULT_DURATION;
      mAutoStart = false;
      mErrorExists = false;
      mErrorString = Program.STRING_OF_NOTHING;  // Return an empty string.
      mSpeak = false;
      mCurrentStep = "construction";
      mMaximized = false;  // don't launch the main timer window maximized.
    }

    /// <summary>
    /// An empty value falls back to the default message, and longer text is cut to its first 256
    /// characters, so a 300-character message is stored as 256.
    /// </summary>
    public string message
    {
      get {return(mMessage); }
      set
      {
        if (value.Length <= 0)
        {
          mMessage = ADDTimer.DefaultMessage;
        }
        else if (value.Length > 256)
        {
          mMessage = value.Remove(256);
        }
        else
        {
          mMessage = value;
        }
      }
    }

    /// <summary>
    /// Negative input is made positive and large input is capped, so -90 becomes 90 and 700000
    /// becomes 604800; Math.Abs throws OverflowException for Int32.MinValue.
    /// </summary>
    public int duration
    {
      get { return(mDuration); }
      set 
      {
        if (Math.Abs(value) <= MAX_DURATION_IN_SECONDS)
        {
          mDuration = Math.Abs(value);  // Ensure that a positive value is returned.
        }
        else
        {
          mDuration = MAX_DURATION_IN_SECONDS;
        }
      }
    }

    public bool autostart
    {
      get { return (mAutoStart); }
      set { mAutoStart = value; }
    }

    /// <summary>
    /// Paths of 32732 characters or more (MAX_COMMAND_LENGTH - 35) are replaced with an empty
    /// string, which readFile then rejects as too short.
    /// </summary>
    public string settingsFile 
    {
      get { return (mFile); }
      set
      {
        // Any exception here, such as reading Length of a null value, is rethrown as a read
        // exception tagged "readFileOpen".
        try
        {
          mCurrentStep = "readFileOpen";
          if (value.Length < Program.MAX_COMMAND_LENGTH - 35)
          {
            mFile = value;
          }
          else
          {
            mFile = Program.STRING_OF_NOTHING;
          }
        }
        catch
        {
          TimerSettingsReadException e = new TimerSettingsReadException(ADDTimer.OpenError);
          e.FailedSetting = mCurrentStep;
          throw e;
        }
      }
    }

    /// <summary>
    /// Reflects only the last writeFile; readFile reports failures by throwing instead.
    /// </summary>
    public bool errorExists {get {return(mErrorExists); }}

    public string errorString {get {return(mErrorString); }}

    public string doneText
    {
      get { return(ADDTimer.DoneText); }
    }

    public string resetText
    {
      get { return(ADDTimer.ResetText); }
    }

    public string startText
    {
      get { return(ADDTimer.StartText); }
    }

    public string stopText
    {
      get { return(ADDTimer.StopText); }
    }

    public string title
    {
      get { return(ADDTimer.ApplicationTitle); }
    }

    public bool speechEnabled
    {
      get { return (mSpeak); }
      set { mSpeak = value;  }
    }

    public bool launchMaximized
    {
      get { return (mMaximized); }
      set { mMaximized = value; }
    }

    /// <summary>
    /// Reads settings from disk.
    /// </summary>
    public void readFile()
    {
      // CheckCharacters makes the reader raise XmlException on characters XML forbids, and
      // CloseInput closes the file along with the reader.
      XmlReaderSettings readSetMe = new XmlReaderSettings();

      readSetMe.CheckCharacters = true;
      readSetMe.CloseInput = true;
    
      try
      {
        int numWork = 0;  // temp var for parsing...
        string xmlVersionNumber = "0";
        int cursor;
        Int32 tDuration;
        bool tAutoStart;
        bool tSpeak;
        bool tMaximized;
        bool boolParse;
        string stringRead = String.Empty;

        mCurrentStep = "readFileOpen";
        // Paths under three characters, including the empty string from an overlong settingsFile,
        // are rejected before any open is tried.
        if (mFile.Length < 3)  // no path and not file found
        {
          TimerSettingsReadException e = new TimerSettingsReadException(mFile + ": " + ADDTimer.FileNotFoundError);
          e.FailedSetting = mCurrentStep;
          throw e;
        }

        using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(mFile, readSetMe))
        {
          numWork = 0;
          xmlVersionNumber = "0";
          tDuration = 0;
          tAutoStart = false;
          tSpeak = false;
          tMaximized = false;
          cursor = 0;
          boolParse = true;
          stringRead = Program.STRING_OF_NOTHING;

          while (reader.Read())
          {
            if (reader.IsStartElement())
            {
              // Self-closing elements such as <speak/> are skipped, so that setting keeps its
              // current value.
              if (!reader.IsEmptyElement)
              {
                switch (reader.Name)
                {
                  // The root's first attribute (cursor is 0) is taken as the version whatever its
                  // name; "1" gives 1, "-2" gives 2 and "abc" gives 0.
                  case "ADDtimerSettings":
                    {
                      if (reader.HasAttributes)
                      {
                        reader.MoveToAttribute(cursor);
                        xmlVersionNumber = reader.Value;
                      }

                      boolParse = Int32.TryParse(xmlVersionNumber, out numWork);
                      if (boolParse)
                      {
                        mVersion = Math.Abs(numWork);
                      }
                      else
                      {
                        mVersion = 0;  // set to default value for this setting...
                      }
                      break;
                    }
                  case "message":
                    {
                      boolParse = false;
                      stringRead = Program.STRING_OF_NOTHING;
                      mCurrentStep = "ReadMessage";
                      // ReadStartElement moves past the start tag, and ReadString then returns the
                      // element's text. The setter applies the default and the length limit.
                      reader.ReadStartElement("message");
                      // The message setter applies the default and the 256-character limit.
                      message = reader.ReadString();
                      break;
                    }
                  case "duration":
                    {
                      boolParse = false;
                      stringRead = Program.STRING_OF_NOTHING;
                      mCurrentStep = "ReadDuration";
                      reader.ReadStartElement("duration");
                      stringRead = reader.ReadString();
                      // "90" parses to 90, while "1.5" or an empty string fails and throws with
                      // step ReadDuration.
                      boolParse = Int32.TryParse(stringRead, out tDuration);
                      if (boolParse)
                      {
                        // The duration setter makes the value positive and applies the one-week
                        // limit.
                        duration = tDuration;
                      }
                      else
                      {
                        TimerSettingsReadException e = new TimerSettingsReadException(ADDTimer.ReadDurationError + ": " + mFile);
                        e.FailedSetting = mCurrentStep;
                        throw e;
                      }
                      break;
                    }
                  case "autostart":
                    {
                      boolParse = false;
                      stringRead = Program.STRING_OF_NOTHING;
                      mCurrentStep = "ReadAutostart";
                      reader.ReadStartElement("autostart");
                      stringRead = reader.ReadString();
                      // Boolean.TryParse accepts "true" or "false" in any letter case, matching
                      // what writeFile emits through XmlConvert; "1" fails and throws.
                      boolParse = Boolean.TryParse(stringRead, out tAutoStart);
                      if (boolParse)
                      {
                        mAutoStart = tAutoStart;
                      }
                      else
                      {
                        TimerSettingsReadException e = new TimerSettingsReadException(ADDTimer.ReadAutoStartError + Environment.NewLine + mFile);
                        e.FailedSetting = mCurrentStep;
                        // The field is reset to its default before throwing, so the caller sees a
                        // known value.
                        mAutoStart = false;
                        throw e;
                      }
                      break;
                    }
                  case "speak":
                    {
                      boolParse = false;
                      stringRead = Program.STRING_OF_NOTHING;
                      mCurrentStep = "ReadSpeak";
                      reader.ReadStartElement("speak");
                      stringRead = reader.ReadString();
                      boolParse = Boolean.TryParse(stringRead, out tSpeak);
                      if (boolParse)
                      {
                        mSpeak = tSpeak;
                      }
                      else
                      {
                        TimerSettingsReadException e = new TimerSettingsReadException(ADDTimer.ReadShouldSpeakError + Environment.NewLine + mFile);
                        e.FailedSetting = mCurrentStep;
                        mSpeak = false;
                        throw e;
                      }
                      break;
                    }
                  case "launchmaximized":
                    {
                      boolParse = false;
                      stringRead = Program.STRING_OF_NOTHING;
                      mCurrentStep = "ReadLaunchMaximized";
                      reader.ReadStartElement("launchmaximized");
                      stringRead = reader.ReadString();
                      boolParse = Boolean.TryParse(stringRead, out tMaximized);
                      if (boolParse)
                      {
                        mMaximized = tMaximized;
                      }
                      else
                      {
                        TimerSettingsReadException e = new TimerSettingsReadException(ADDTimer.ReadLaunchMaximizedError + Environment.NewLine + mFile);
                        e.FailedSetting = mCurrentStep;
                        mMaximized = false;  // don't launch the main timer window maximized.
                        throw e;
                      }
                      break;
                    }
                  // Elements with any other name are ignored.
                  default:
                    {
                      break;
                    }
                }
              }
              // After each start element the step becomes ReadClose, so a later failure outside
              // the named cases reports ReadClose, which frmMain handles in its default branch.
              mCurrentStep = "ReadClose";
            }
          }
        }
      }
      catch (System.Xml.XmlException e)
      {
        // Each library exception of the listed types is wrapped with the step that was running;
        // types not listed, such as DirectoryNotFoundException, pass through these catch blocks.
        TimerSettingsReadException ex = new TimerSettingsReadException(ADDTimer.XMLError + e.Message);
        ex.FailedSetting = mCurrentStep;
        throw ex;
      }
      catch (System.UnauthorizedAccessException e)
      {
        TimerSettingsReadException ex = new TimerSettingsReadException(ADDTimer.AccessError + ": " + e.Message);
        ex.FailedSetting = mCurrentStep;
        throw ex;
      }
      catch (System.InvalidOperationException e)
      {
        TimerSettingsReadException ex = new TimerSettingsReadException(e.Message);
        ex.FailedSetting = mCurrentStep;
        throw ex;
      }
      catch (System.IO.FileNotFoundException)
      {
        TimerSettingsReadException ex = new TimerSettingsReadException(mFile + ": " + ADDTimer.FileNotFoundError);
        ex.FailedSetting = mCurrentStep;
        throw ex;
      }
      catch (System.FormatException e)
      {
        TimerSettingsReadException ex = new TimerSettingsReadException(ADDTimer.FormattingError + ": " + e.Message);
        ex.FailedSetting = mCurrentStep;
        throw ex;
      }
    }

    /// <summary>
    /// Writes settings to disk.
    /// </summary>
    public void writeFile()
    {
      // Two-space indentation keeps the file hand-editable, and CloseOutput releases the file when
      // the writer is disposed.
      XmlWriterSettings writeSetMe = new XmlWriterSettings();
      writeSetMe.Indent = true;
      writeSetMe.IndentChars = "  ";
      writeSetMe.CloseOutput = true;

      try
      {
        mCurrentStep = "WriteOpen";
        // Clears the flag so a successful write is not reported as failed; errorString keeps its
        // previous text.
        mErrorExists = false;
        using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(mFile, writeSetMe))
        {
          writer.WriteStartElement("ADDtimerSettings");
          // Must stay the first attribute written, because readFile reads attribute index 0 as the
          // version.
          writer.WriteAttributeString("version", ATF_VERSION.ToString());

          mCurrentStep = "WriteMessage";
          writer.WriteComment(ADDTimer.MessageComment);
          writer.WriteElementString("message", mMessage);

          mCurrentStep = "WriteDuration";
          writer.WriteComment(ADDTimer.DurationComment);
          // XmlConvert writes culture-independent text, such as "90" or "true", that readFile's
          // TryParse calls read back.
          writer.WriteElementString("duration", System.Xml.XmlConvert.ToString(mDuration));

          mCurrentStep = "WriteAutostart";
          writer.WriteComment(ADDTimer.AutoStartComment);
          writer.WriteElementString("autostart", System.Xml.XmlConvert.ToString(mAutoStart));

          mCurrentStep = "WriteSpeak";
          writer.WriteComment(ADDTimer.SpeakComment);
          writer.WriteElementString("speak", System.Xml.XmlConvert.ToString(mSpeak));

          mCurrentStep = "WriteLaunchMaximized";
          writer.WriteComment(ADDTimer.MaximizedComment);
          writer.WriteElementString("launchmaximized", System.Xml.XmlConvert.ToString(mMaximized));

          writer.WriteEndElement();

          mCurrentStep = "WriteClose";
          writer.Flush();
        }
      }
      catch (System.Xml.XmlException exXML)
      {
        // Only XML errors are thrown; the other caught failures are stored, so callers must check
        // errorExists after writing.
        TimerSettingsWriteException e = new TimerSettingsWriteException(exXML.Message);
        e.FailedSetting = mCurrentStep;
        throw e;
      }
      catch (System.UnauthorizedAccessException ex)
      {
        mErrorExists = true;
        mErrorString = ex.Message;
      }
      catch (System.InvalidOperationException ex)
      {
        mErrorExists = true;
        mErrorString = ex.Message;
      }
      catch (System.ArgumentException ex)
      {
        mErrorExists = true;
        mErrorString = ex.Message;
      }
      catch (System.IO.FileNotFoundException ex)
      {
        mErrorExists = true;
        mErrorString = ex.Message;
      }
    }

    /// <summary>
    /// Creates a simple application settings file in English language for the user...
    /// </summary>
    public static void createGenericAppConfig()
    {
      // Writes Settings.xml relative to the working directory, with ApplicationSettings as root
      // and a Configuration element holding the language.
      XmlWriterSettings writeSetMe = new XmlWriterSettings();
      writeSetMe.Indent = true;
      writeSetMe.IndentChars = "  ";
      writeSetMe.CloseOutput = true;
      writeSetMe.ConformanceLevel = ConformanceLevel.Document;

      try
      {
        using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create("Settings.xml", writeSetMe))
        {
          writer.WriteStartElement("ApplicationSettings");
          writer.WriteStartElement("Configuration");
          writer.WriteElementString("language", "English");
          // Only Configuration is closed here; disposing the writer closes the still-open
          // ApplicationSettings root.
          writer.WriteEndElement();  // Configuration

          writer.Flush();  // Write out the file
        }
      }
      catch (XmlException xex)
      {
        // Only XmlException is wrapped, tagged "Config"; I/O errors from creating the file
        // propagate unchanged.
        TimerSettingsWriteException ex = new TimerSettingsWriteException(xex.Message);
        ex.FailedSetting = "Config";
        throw ex;
      }

    }
  }
}
