/*
 * Two input modes as integers; text is 0, so it is the enum's default value.
 */
namespace NETCommOCX
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("79D38D4C-6C00-4D5D-AB60-FC9E785E09D5")]
    public enum InputModeConstants
    {
        comInputModeBinary = 1,
        comInputModeText = 0
    }
}
