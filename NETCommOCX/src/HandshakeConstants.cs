/*
 * Handshake modes as integer values; comXonXoffRTS (3) equals comXOnXoff (1) OR comRTS (2).
 */
namespace NETCommOCX
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("83986CA3-EF64-429D-85A4-FD163F5B1482")]
    public enum HandshakeConstants
    {
        comNone = 0,
        comRTS = 2,
        comXonXoffRTS = 3,
        comXOnXoff = 1
    }
}
