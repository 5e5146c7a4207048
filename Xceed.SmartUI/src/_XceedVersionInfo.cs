using System;

/// <summary>
/// Describes assembly version information in its entirety.
/// </summary>
internal class _XceedVersionInfo {
  /// <summary>
  /// Describes the basic version incrementation scheme to which this library complies.
  /// </summary>
  public const string BaseVersion = "3.3";

  /// <summary>
  /// Describes the build version of this library.
  /// </summary>
  public const string Version = "3.3.5412.0";

  /// <summary>
  /// Describes the hinted assembly's full name characteristics.
  /// </summary>
  public const string FullVersion = "3.3.5412.0, Culture=neutral, PublicKeyToken=ba83ff368b7563c6";

  /// <summary>
  /// Describes the full name of the matching design-time assembly.
  /// </summary>
  public const string DesignFullName = "Xceed.SmartUI.Design, Version=3.3.5412.0, Culture=neutral, PublicKeyToken=ba83ff368b7563c6";

  /// <summary>
  /// Describes the revision at which the names of resource items were last altered.
  /// </summary>
  public const int ResourceFileRevisionNumber = 0;
}

/// <summary>
/// Describes assembly version information which we share accross assemblies or libraries.
/// </summary>
internal class _XceedVersionInfoCommon {

  /// <summary>
  /// Describes the build and revision suffix of the version.
  /// </summary>
  public const string Build = ".5412.0";

  /// <summary>
  /// Captures the public key used for hashing in this library.
  /// </summary>
  public const string PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2";
}
