// Stand-in for System.Speech, which Mono does not have: the speech device is not rebuilt, and
// Speak writes the text it was given to standard output instead of saying it.
using System;

namespace System.Speech.Synthesis
{
  public class SpeechSynthesizer : IDisposable
  {
    // Synchronous like the real one: the line is written before it returns.
    public void Speak(string textToSpeak)
    {
      Console.WriteLine(textToSpeak);
      Console.Out.Flush();
    }

    public void Dispose()
    {
    }
  }
}
