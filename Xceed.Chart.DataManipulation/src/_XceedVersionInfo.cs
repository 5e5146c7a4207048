/*
 * Holds version strings as compile-time constants; the class has no other state or behavior.
 */
using System;

internal class _XceedVersionInfo
{
	public const string BaseVersion = "4.0";
	public const string Version = "4.0.5412.0";

	public _XceedVersionInfo()
	{
	}
}
