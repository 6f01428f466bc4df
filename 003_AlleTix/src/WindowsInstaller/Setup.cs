using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace WindowsInstaller
{

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1095-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface StringList : System.Collections.IEnumerable
    {
        /// <summary>
        /// The custom marshaler wraps the COM IEnumVARIANT returned by the DISPID_NEWENUM member
        /// (-4) as a .NET IEnumerator, so foreach works over the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C109C-0000-0000-C000-000000000046")]
    public interface View
    {
        /// <summary>
        /// Params is optional; null runs the query with no parameter record.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Execute([In, MarshalAs(UnmanagedType.Interface)] Record Params = null);
        /// <summary>
        /// Fetch returns null once no rows remain, which ends a fetch loop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Record Fetch();
    }
}
