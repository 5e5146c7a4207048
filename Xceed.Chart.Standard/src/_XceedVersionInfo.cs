/*
 * Version constants; Version appends the shared build suffix to "4.0".
 */
using System;

internal class _XceedVersionInfo
{
	public const string BaseVersion = "4.0";
	public const string Version = "4.0" + _XceedVersionInfoCommon.Build;
}
