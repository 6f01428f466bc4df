// Interop declarations of the Windows COM type libraries Shell32 (Microsoft Shell Controls And
// Automation) and IWshRuntimeLibrary (Windows Script Host Object Model): only the members that
// AlleTix's SCSHelper calls. COM does not exist under Mono, so nothing here can be created there.
using System.Runtime.InteropServices;

namespace Shell32
{
    [ComImport, Guid("286E6F1B-7113-4355-9562-96B7E9D64C54"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Shell
    {
        [DispId(0x60020002)]
        Folder NameSpace([In, MarshalAs(UnmanagedType.Struct)] object vDir);
    }

    [ComImport, Guid("BBCBDE60-C3FF-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Folder
    {
        [DispId(0x60020006)]
        FolderItem ParseName([In, MarshalAs(UnmanagedType.BStr)] string bName);
    }

    [ComImport, Guid("FAC32C80-CBE4-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItem
    {
        [DispId(0x60020008)]
        object GetLink { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    [ComImport, Guid("88A05C00-F000-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ShellLinkObject
    {
        [DispId(0x60020002)]
        string Path { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}

namespace IWshRuntimeLibrary
{
    [ComImport, Guid("F935DC21-1CF0-11D0-ADB9-00C04FD58A0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface WshShell
    {
        [DispId(0x03E8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
    }

    [ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        [DispId(0x03E8)] string Arguments { get; set; }
        [DispId(0x03E9)] string Description { get; set; }
        [DispId(0x03EC)] string IconLocation { get; set; }
        [DispId(0x03EF)] string TargetPath { get; set; }
        [DispId(0x03F1)] string WorkingDirectory { get; set; }
        [DispId(0x07D1)] void Save();
    }
}
