/// <summary>
/// Version strings used by the about dialog and the support mail subject.
/// </summary>
internal class _XceedVersionInfo
{
	public const string BaseVersion = "1.0" ;
	public const string Version = "1.0.5412.0" ;
	public const string DesignFullName = "Xceed.DockingWindows.Design,Version=1.0.5412.0,Culture=neutral,PublicKeyToken=ba83ff368b7563c6" ;
}
