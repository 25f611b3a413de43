/// <summary>
/// Weapon kinds that _Constants keeps the selection of; the gun selection scene names them.
/// </summary>
public enum SniperType { }
public enum RiflesType { }
public enum Pistols { }
public enum GunType { }
