/*
 * xUnit tests that run the library's client code against the in-process update service stub. xUnit
 * builds a new JobTests per test, so each test gets its own random temp folder. That folder has an
 * ImplantsLibraries subfolder holding version.txt and a 3000-byte file, and the constructor starts
 * the host on it. Dispose aborts the host and deletes the folder. The tests cover the version
 * call, including the cases with no running service and no config file, both download methods and
 * the metadata listing.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Nordeno.Dental.SimPlantUpdater.Communication;
using Nordeno.Dental.SimPlantUpdater.Exceptions;
using Xunit;

namespace Tests {
  public class JobTests : IDisposable {
    private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// Values 0 to 2999 wrap when cast to byte, so 256 gives 0 and the content repeats 0 to 255.
    /// </summary>
    private readonly byte[] _bytes = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
    private readonly ServiceHost _host;

    public JobTests() {
      var libraries = Directory.CreateDirectory(Path.Combine(_folder, "ImplantsLibraries")).FullName;
      File.WriteAllText(Path.Combine(libraries, "version.txt"), "2.5.0.1");
      File.WriteAllBytes(Path.Combine(libraries, "lib.bin"), _bytes);
      _host = UpdateService.UpdateService.Start(_folder);
    }

    public void Dispose() {
      _host.Abort();
      Directory.Delete(_folder, true);
    }

    [Fact]
    public void VersionIsTheServedOne() {
      Assert.Equal(new Version(2, 5, 0, 1), new ServiceHandler().GetImplantLibraryVersion());
    }

    [Fact]
    public void VersionWithoutServiceThrowsInternetConnectionException() {
      _host.Abort();
      Assert.Throws<InternetConnectionException>(() => new ServiceHandler().GetImplantLibraryVersion());
    }

    [Fact]
    public void VersionWithoutConfigFileIsZero() {
      // The client's settings live in the config file beside the library assembly. Renaming it
      // hides them, and finally renames it back so later tests still find it.
      var config = typeof(ServiceHandler).Assembly.Location + ".config";
      File.Move(config, config + ".off");
      try {
        Assert.Equal(new Version(0, 0, 0, 0), new ServiceHandler().GetImplantLibraryVersion());
      }
      finally {
        File.Move(config + ".off", config);
      }
    }

    [Fact]
    public void DownloadGivesTheServedBytes() {
      using (var client = new ServiceClient()) {
        Assert.Equal(_bytes, client.GetFileBytes(UpdateTarget.ImplantsLibraries, "lib.bin"));
        var copy = new MemoryStream();
        client.GetFileStream(UpdateTarget.ImplantsLibraries, "lib.bin").CopyTo(copy);
        Assert.Equal(_bytes, copy.ToArray());
      }
    }

    [Fact]
    public void MetaDataListsTheTargetFiles() {
      using (var client = new ServiceClient()) {
        var cache = client.GetMetaDataCache(new SyncParameters(10, null, null, UpdateTarget.ImplantsLibraries)).Cache;
        // version.txt is listed as well, since the stub lists every file in the target folder.
        // Sorting keeps the check independent of directory order.
        Assert.Equal(new[] { "lib.bin", "version.txt" }, cache.Keys.Select(k => k.ToString()).OrderBy(k => k));
        var stamp = cache.Values.Single(v => v.Name == "lib.bin");
        Assert.Equal(_bytes.Length, stamp.Size);
        // Both sides are brought to UTC so that the DateTime kind after serialization does not
        // affect the comparison.
        Assert.Equal(File.GetLastWriteTimeUtc(Path.Combine(_folder, "ImplantsLibraries", "lib.bin")), stamp.LastWriteTime.ToUniversalTime());
      }
    }
  }
}
