/*
 * Prints the implant library version from the update service and, given an update target name and
 * a server file name, downloads that file through the service client into the current folder.
 */
using System;
using System.IO;
using Nordeno.Dental.SimPlantUpdater.Communication;
using Nordeno.Dental.SimPlantUpdater.Exceptions;

namespace Example {
  /// <summary>
  /// Użycie: Example.exe [target filename] - wypisuje wersję biblioteki implantów i pobiera plik do bieżącego folderu.
  /// </summary>
  public static class Program {
    private static void Main(string[] args) {
      try {
        Console.WriteLine("Implant library version: {0}", new ServiceHandler().GetImplantLibraryVersion());
      }
      catch (InternetConnectionException ex) {
        Console.WriteLine(ex.Message);
        return;
      }
      if (args.Length == 2) {
        // Enum.Parse matches the member name case-sensitively and throws for an unknown name,
        // which nothing here catches.
        var target = (UpdateTarget)Enum.Parse(typeof(UpdateTarget), args[0]);
        // Only the last path segment names the local file, so a/b/lib.bin is saved as lib.bin,
        // while the full argument is what the service is asked for.
        var filename = Path.GetFileName(args[1]);
        using (var client = new ServiceClient()) {
          File.WriteAllBytes(filename, client.GetFileBytes(target, args[1]));
        }
        Console.WriteLine("Downloaded {0}", filename);
      }
    }
  }
}
