using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Nordeno.Dental.SimPlantUpdater.Exceptions;

namespace Nordeno.Dental.SimPlantUpdater.Communication {
  /// <summary>
  /// Dostępne typy aktualizerów. Podążają za nazwą folderu, którego dotyczą.
  /// </summary>
  [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [DataContractAttribute(Name="UpdateTarget", Namespace="http://schemas.datacontract.org/2004/07/Nordeno.Dental.SimPlantUpdater.WebService")]
  public enum UpdateTarget {

    [EnumMember()]
    UpdaterClient = 0,

    [EnumMember()]
    ImplantsLibraries = 1,

    [EnumMember()]
    AbutmentsLibraries = 2,

    [EnumMember()]
    SurgiGuidesLibraries = 3,
        
    [EnumMember()]
    PricesLibraries = 4,

    [EnumMember()]
    SimPlantHelpOEM = 5,

    [EnumMember()]
    FacilitateHelpOEM = 6,

    [EnumMember()]
    ExpertEaseHelpOEM = 7,

    [EnumMember()]
    OpticalScan = 8,
  }

  [ServiceContractAttribute(Namespace="http://Nordeno.Dental.SimPlantUpdater", ConfigurationName="Communication.IService")]
  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  public interface IService {

    /// <summary>
    /// Pobieranie metadanych o plikach na serwerze.
    /// </summary>
    [OperationContractAttribute(Action="http://Nordeno.Dental.SimPlantUpdater/IService/GetMetaDataCache", ReplyAction="http://Nordeno.Dental.SimPlantUpdater/IService/GetMetaDataCacheResponse")]
    MetaDataCache GetMetaDataCache(SyncParameters request);

    /// <summary>
    /// Pobiera zadany plik w postaci tablicy bajtów.
    /// </summary>
    [OperationContractAttribute(Action="http://Nordeno.Dental.SimPlantUpdater/IService/GetFileBytes", ReplyAction="http://Nordeno.Dental.SimPlantUpdater/IService/GetFileBytesResponse")]
    byte[] GetFileBytes(UpdateTarget target, string filename);

    /// <summary>
    /// Pobiera zadany plik w postaci strumienia.
    /// </summary>
    [OperationContractAttribute(Action="http://Nordeno.Dental.SimPlantUpdater/IService/GetFileStream", ReplyAction="http://Nordeno.Dental.SimPlantUpdater/IService/GetFileStreamResponse")]
    Stream GetFileStream(UpdateTarget target, string filename);

    /// <summary>
    /// Dostarcza wersję biblioteki składowych SimPlanta.
    /// </summary>
    [OperationContractAttribute(Action="http://Nordeno.Dental.SimPlantUpdater/IService/GetImplantLibraryVersion", ReplyAction="http://Nordeno.Dental.SimPlantUpdater/IService/GetImplantLibraryVersionResponse")]
    Version GetImplantLibraryVersion();
  }
}
