/*
 * Declares the dual COM interface that exposes the control's properties and About call, reachable
 * through the vtable or by dispatch id. Declaration order fixes each member's vtable slot.
 */
namespace NETCommOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ComConversionLoss, Guid("75DC9C13-9279-4302-B4CF-9AECABB17300"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NETComm
    {
        /// <summary>
        /// This member must stay first, because moving or removing it would shift the slot of every
        /// member below.
        /// </summary>
        [SpecialName]
        void _VtblGap7_482();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac0b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParityReplace();

        /// <summary>
        /// It shares dispatch id 0x683fac0b with get_ParityReplace, so dispatch callers see a
        /// single ParityReplace property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac0b)]
        void set_ParityReplace([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac08)]
        void set_Settings([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac08)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Settings();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552), TypeLibFunc((short) 0x40)]
        void About();
    }
}
