// Stand-in for the update web service: hosts the library's IService contract over
// BasicHttpBinding at the address of the library's configuration, serving a folder
// with one subfolder per UpdateTarget.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using Microsoft.Synchronization;
using Nordeno.Dental.SimPlantUpdater.Communication;

namespace UpdateService {
  public class UpdateService : IService {
    private static string _folder;

    public static ServiceHost Start(string folder) {
      _folder = folder;
      var host = new ServiceHost(typeof(UpdateService));
      host.AddServiceEndpoint(typeof(IService), new BasicHttpBinding(), new ServiceClient().Endpoint.Address.Uri);
      host.Open();
      return host;
    }

    public MetaDataCache GetMetaDataCache(SyncParameters request) {
      var cache = new Dictionary<SyncId, FileInfoStamp>();
      foreach (var file in new DirectoryInfo(Path.Combine(_folder, request.Target.ToString())).GetFiles()) {
        cache.Add(new SyncId(file.Name), new FileInfoStamp { Name = file.Name, Size = file.Length, LastWriteTime = file.LastWriteTimeUtc });
      }
      return new MetaDataCache(cache, null, File.Exists(Path.Combine(_folder, "maintenance")));
    }

    public byte[] GetFileBytes(UpdateTarget target, string filename) {
      return File.ReadAllBytes(Path.Combine(_folder, target.ToString(), filename));
    }

    public Stream GetFileStream(UpdateTarget target, string filename) {
      return File.OpenRead(Path.Combine(_folder, target.ToString(), filename));
    }

    public Version GetImplantLibraryVersion() {
      return new Version(File.ReadAllText(Path.Combine(_folder, "ImplantsLibraries", "version.txt")).Trim());
    }

    private static void Main(string[] args) {
      using (var host = Start(args[0])) {
        Console.WriteLine("Listening on {0}; Enter stops.", host.Description.Endpoints[0].Address);
        Console.ReadLine();
      }
    }
  }
}
