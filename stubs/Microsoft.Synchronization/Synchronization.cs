// Stand-in for Microsoft Sync Framework (Windows-only, served by no registry here):
// just the types that the update service's message contracts carry over WCF.
using System.Runtime.Serialization;

namespace Microsoft.Synchronization {
  [DataContract]
  public class SyncKnowledge {
  }

  [DataContract]
  public class ChangeBatch {
  }

  /// <summary>
  /// Identyfikator elementu synchronizacji, tworzony z nazwy pliku.
  /// </summary>
  [DataContract]
  public class SyncId {
    [DataMember]
    private string id;

    public SyncId(string id) {
      this.id = id;
    }

    public override string ToString() {
      return id;
    }
  }
}
