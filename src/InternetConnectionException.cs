using System;

namespace Nordeno.Dental.SimPlantUpdater.Exceptions {
  /// <summary>
  /// Brak połączenia z internetem lub z usługą aktualizacji.
  /// </summary>
  public class InternetConnectionException : Exception {
    public InternetConnectionException(string message) : base(message) {
    }

    public InternetConnectionException(string message, Exception innerException) : base(message, innerException) {
    }
  }
}
