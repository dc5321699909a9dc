// Stand-in for the Windows Script Host shell object (IWshRuntimeLibrary, COM), which does not
// exist here: a shortcut is saved as a desktop-entry text file instead of a .lnk file.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
  public interface IWshShortcut
  {
    string TargetPath { get; set; }
    string IconLocation { get; set; }
    string Description { get; set; }
    string Arguments { get; set; }
    void Save();
  }

  public class WshShellClass
  {
    public IWshShortcut CreateShortcut(string pathLink)
    {
      return new WshShortcut(pathLink);
    }
  }

  class WshShortcut : IWshShortcut
  {
    private string mPath;

    public WshShortcut(string path)
    {
      mPath = path;
    }

    public string TargetPath { get; set; }
    public string IconLocation { get; set; }
    public string Description { get; set; }
    public string Arguments { get; set; }

    // Writes the shortcut to its path; a failure to write surfaces as COMException, as the shell
    // object's does.
    public void Save()
    {
      try
      {
        File.WriteAllText(mPath, "[Desktop Entry]\nType=Application\n"
          + "Name=" + Path.GetFileNameWithoutExtension(mPath) + "\n"
          + "Exec=" + TargetPath + " " + Arguments + "\n"
          + "Icon=" + IconLocation + "\n"
          + "Comment=" + Description + "\n");
      }
      catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
      {
        throw new COMException(ex.Message);
      }
    }
  }
}
