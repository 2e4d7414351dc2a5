/// <summary>
/// Outcome of CRegister.SendRegistration, cast from a native int; RegistrationSucceeded is 0.
/// </summary>
public enum RegistrationResult {
  RegistrationSucceeded,
  InvalidRegistrationData,
  SerialNumberRequired,
  InternetCommunicationError,
  RegistrationServerError,
  TooManyRegistrations,
  UnlockFailed,
  InvalidSerialNumber,
  ProxyAuthenticationRequired
}
