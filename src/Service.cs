using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Net;
using System.Runtime.InteropServices;
using Nordeno.Dental.SimPlantUpdater.Exceptions;
using Microsoft.Synchronization;

namespace Nordeno.Dental.SimPlantUpdater.Communication
{
  #region Service settings

  [MessageContract(WrapperName = "SyncParameters",
                   WrapperNamespace = "http://Nordeno.Dental.SimPlantUpdater",
                   IsWrapped = true)]
  [DebuggerStepThrough]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  [GeneratedCode("System.ServiceModel", "4.0.0.0")]
  public class SyncParameters
  {
    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 0)]
    public uint BatchSize;

    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 1)]
    public string[] CCKeys;

    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 2)]
    public SyncKnowledge DestinationKnowledge;

    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 3)]
    public UpdateTarget Target;

    public SyncParameters()
    {
    }

    public SyncParameters(uint BatchSize,
                          string[] CCKeys,
                          SyncKnowledge DestinationKnowledge,
                          UpdateTarget Target)
    {
      this.BatchSize = BatchSize;
      this.CCKeys = CCKeys;
      this.DestinationKnowledge = DestinationKnowledge;
      this.Target = Target;
    }
  }

  [MessageContract(WrapperName = "MetaDataCache",
                   WrapperNamespace = "http://Nordeno.Dental.SimPlantUpdater",
                   IsWrapped = true)]
  [DebuggerStepThrough]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  [GeneratedCode("System.ServiceModel", "4.0.0.0")]
  public class MetaDataCache
  {
    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 0)]
    public Dictionary<SyncId, FileInfoStamp> Cache;

    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 1)]
    public ChangeBatch ChangeBatch;

    [MessageBodyMember(Namespace = "http://Nordeno.Dental.SimPlantUpdater",
                       Order = 2)]
    public bool HasMaintenance;

    public MetaDataCache()
    {
    }

    public MetaDataCache(Dictionary<SyncId, FileInfoStamp> Cache,
                         ChangeBatch ChangeBatch,
                         bool HasMaintenance)
    {
      this.Cache = Cache;
      this.ChangeBatch = ChangeBatch;
      this.HasMaintenance = HasMaintenance;
    }
  }

  #endregion

  /// <summary>
  /// Odpowiedzialne za utworzenie instancji <see cref="ServiceClient"/> i wywołania komendy tejże klasy. Pilnuje bycia podłączonym do internetu.
  /// </summary>
  public class ServiceHandler
  {
    [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedStateEx", SetLastError = true)]
    private static extern bool InternetGetConnectedStateEx(out int lpdwFlags,
                                                           out string lpszConnectionName,
                                                           int dwNameLen,
                                                           int dwReserved);

    public Version GetImplantLibraryVersion()
    {
      if (!_IsConnectedToInternet())
      {
        throw new InternetConnectionException("There is no active Internet connection.");
      }
      if (!_SetupConfigFile())
      {
        return new Version(0, 0, 0, 0);
      }
      ServiceClient client = null;
      try
      {
        client = new ServiceClient();
        return client.GetImplantLibraryVersion();
      }
      catch (EndpointNotFoundException ex)
      {
        _LogException(ex);
        WebException webEx = ex.InnerException as WebException;
        if (webEx != null)
        {
          throw new InternetConnectionException("There is no active Internet connection.", ex);
        }
        throw ex;
      }
      catch (Exception ex)
      {
        _LogException(ex);
        throw ex;
      }
      finally
      {
        if (client != null)
        {
          if (client.State == CommunicationState.Faulted)
          {
            client.Abort();
          }
          else
          {
            client.Close();
          }
        }
      }
    }

    private bool _SetupConfigFile()
    {
      var assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
      var filename = string.Format("{0}.dll.config", assemblyName);
      filename = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), filename);
      if (!File.Exists(filename))
      {
        return false;
      }
      AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", filename);
      return true;
    }

    private void _LogException(Exception ex)
    {
      var filename = Path.Combine(Path.GetTempPath(), string.Format("{0}_error.txt", DateTime.Now.ToString("HH_mm_ss")));
      File.AppendAllText(filename, ex.ToString());
    }

    private static bool _IsConnectedToInternet()
    {
      int flags;
      string connectionName;
      return InternetGetConnectedStateEx(out flags,
                                         out connectionName,
                                         0,
                                         0);
    }
  }
}
