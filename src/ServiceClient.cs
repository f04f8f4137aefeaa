using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;

namespace Nordeno.Dental.SimPlantUpdater.Communication {
  [DebuggerStepThroughAttribute()]
  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  public partial class ServiceClient : ClientBase<IService>, IService {

    public ServiceClient() {
    }

    public MetaDataCache GetMetaDataCache(SyncParameters request) {
      return base.Channel.GetMetaDataCache(request);
    }

    public byte[] GetFileBytes(UpdateTarget target, string filename) {
      return base.Channel.GetFileBytes(target, filename);
    }

    public Stream GetFileStream(UpdateTarget target, string filename) {
      return base.Channel.GetFileStream(target, filename);
    }

    public Version GetImplantLibraryVersion() {
      return base.Channel.GetImplantLibraryVersion();
    }
  }
}
