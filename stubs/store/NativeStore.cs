// Stand-in wiring for the iOS store: maps the scripts' [DllImport("__Internal")] to libstore.so,
// built from store.c beside this file. It is compiled into the game's assembly, so the start and
// the tests get it alike when the assembly loads.
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

static class NativeStore
{
    [ModuleInitializer]
    internal static void Map()
    {
        NativeLibrary.SetDllImportResolver(typeof(NativeStore).Assembly, (name, assembly, path) =>
            name == "__Internal" ? NativeLibrary.Load(Path.Combine(System.AppContext.BaseDirectory, "libstore.so")) : System.IntPtr.Zero);
    }
}
