/// <summary>
/// Mutually exclusive directions: 0 is bidirectional, 1 is local-to-remote and 2 is
/// remote-to-local.
/// </summary>
public enum SYNCDIRECTION {
  eSyncBiDirectional = 0x0,
  eSyncLocalToRemote = 0x1,
  eSyncRemoteToLocal = 0x2
}
