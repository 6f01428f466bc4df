/*
 * Declares the Windows Installer automation objects as COM dispatch interfaces, so calls are
 * routed by the DispId on each member. The usual path starts at Installer: OpenDatabase yields a
 * Database, whose OpenView compiles a query into a View. That View must run Execute before Fetch
 * returns Record rows, whose fields are read by 1-based index. Separately, Installer.Products
 * enumerates product codes, which can be passed to the Installer indexer with an attribute name to
 * read one product property.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace WindowsInstaller
{

    /// <summary>
    /// Collection of strings returned by Installer.Products; foreach over it goes through
    /// GetEnumerator.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1095-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface StringList : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator member; the custom marshaler wraps the returned
        /// COM enumerator as a .NET IEnumerator so items can be iterated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A prepared query; it is obtained from Database.OpenView and produces no rows until Execute
    /// has run.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C109C-0000-0000-C000-000000000046")]
    public interface View
    {
        /// <summary>
        /// Params defaults to null, meaning no Record supplies values for parameter markers in the
        /// query.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Execute([In, MarshalAs(UnmanagedType.Interface)] Record Params = null);
        /// <summary>
        /// Each call returns the next result row as a Record, or null once no rows remain, so
        /// callers loop until null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Record Fetch();
    }
    /// <summary>
    /// A value from here is passed boxed in OpenDatabase's OpenMode argument; ReadOnly (0) suits
    /// code that only queries.
    /// </summary>
    public enum MsiOpenDatabaseMode
    {
        msiOpenDatabaseModeReadOnly = 0,
        msiOpenDatabaseModeTransact = 1,
        msiOpenDatabaseModeDirect = 2,
        msiOpenDatabaseModeCreate = 3,
        msiOpenDatabaseModeCreateDirect = 4,
        msiOpenDatabaseModePatchFile = 32
    }

    /// <summary>
    /// TypeIdentifier lets this local definition stand equivalent to any other interface carrying
    /// the same Guid.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1090-0000-0000-C000-000000000046")]
    public interface Installer
    {
        /// <summary>
        /// Opens an installer database; the mode is a MsiOpenDatabaseMode or the path of an output database.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Database OpenDatabase([In, MarshalAs(UnmanagedType.BStr)] string DatabasePath, [In, MarshalAs(UnmanagedType.Struct)] object OpenMode);

        /// <summary>
        /// A product's property, such as ProductName or VersionString, by product code.
        /// </summary>
        [DispId(17)]
        string this[[In, MarshalAs(UnmanagedType.BStr)] string Product, [In, MarshalAs(UnmanagedType.BStr)] string Attribute]
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        /// <summary>
        /// The product codes of every installed product.
        /// </summary>
        [DispId(35)]
        StringList Products
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }
    }

    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C109D-0000-0000-C000-000000000046")]
    public interface Database
    {
        /// <summary>
        /// Sql is the query text; the returned View must still be executed before fetching.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        View OpenView([In, MarshalAs(UnmanagedType.BStr)] string Sql);
    }

    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1093-0000-0000-C000-000000000046")]
    public interface Record
    {
        /// <summary>
        /// The field's text; fields are numbered from 1.
        /// </summary>
        [DispId(1)]
        string this[[In] int Field]
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    }
}
