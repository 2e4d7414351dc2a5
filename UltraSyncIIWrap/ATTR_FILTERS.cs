/// <summary>
/// Single-bit filter values, zero meaning none, that can be OR-ed into one mask.
/// </summary>
public enum ATTR_FILTERS {
  AttrFiltNone = 0x0,
  AttrFiltSubFolders = 0x1,
  AttrFiltPrevSkipped = 0x2,
  AttrFiltHidden = 0x4,
  AttrFiltSystem = 0x8,
  AttrFiltReadOnly = 0x10
}
