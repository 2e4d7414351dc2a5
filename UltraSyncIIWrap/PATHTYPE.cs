/// <summary>
/// Selects the left path, the right path or both, numbered 0, 1 and 2.
/// </summary>
public enum PATHTYPE {
  eLeftPath = 0,
  eRightPath = 1,
  eBothPath = 2
}
