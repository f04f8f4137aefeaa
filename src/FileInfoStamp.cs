/*
 * Describes one server file by name, size and last write time, serialized under a fixed contract
 * namespace so client and service agree.
 */
using System;
using System.Runtime.Serialization;

namespace Nordeno.Dental.SimPlantUpdater.Communication {
  /// <summary>
  /// Stan jednego pliku na serwerze.
  /// </summary>
  [DataContract(Namespace="http://Nordeno.Dental.SimPlantUpdater")]
  public class FileInfoStamp {

    [DataMember]
    public string Name;

    [DataMember]
    public long Size;

    [DataMember]
    public DateTime LastWriteTime;
  }
}
