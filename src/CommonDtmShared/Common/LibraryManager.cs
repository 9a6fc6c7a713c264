using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CommonDtmShared.Common
{
    public class LibraryManager
    {
        /// <summary>
        /// Load dynamic link library
        /// </summary>
        /// <param name="path">Dll location</param>
        /// <returns>return the dll handle</returns>
        [DllImport("Kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        /// <summary>
        /// Free dynamic library
        /// </summary>
        /// <param name="hModule">Dll handle</param>
        /// <returns>True if successfull execution otherwise false</returns>
        [DllImport("Kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// SetDllLoadingPath of DLLs
        /// </summary>
        /// <param name="lpPathName">Dll location</param>
        /// <returns>True if successfull execution otherwise false</returns>
        [DllImport("kernel32.dll")]
        private static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// Retrieves the address of an exported function or variable from the specified dynamic-link library (DLL)
        /// </summary>
        /// <param name="hModule">Handle from LoadLibrary &#numdash; only applicable by a successfully loaded dll</param>
        /// <param name="procedureName">Procedure name &#numdash; this is the local procedure name for import purposes and is stored in the dll</param>
        /// <returns>Returns the handle applicable for this procedure</returns>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        /// <summary>
        /// Function to get the procedure address from library handle
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="procedureName"></param>
        /// <returns></returns>
        public static IntPtr GetProcedureAddress(IntPtr handle, string procedureName)
        {
            // Returns IntPtr.Zero without calling Windows when the name is empty or the handle is
            // zero. GetProcAddress also returns zero for an unknown export.
            if (!string.IsNullOrEmpty(procedureName) && handle != IntPtr.Zero)
            {
                return GetProcAddress(handle, procedureName);
            }

            return IntPtr.Zero;
        }


        /// <summary>
        /// Function to intialize the library handle
        /// </summary>
        /// <param name="dllPath">Library path</param>
        /// <returns>Libarry handle if success otherwise IntPtr.Zero</returns>
        public static IntPtr LibraryLoader(string dllPath)
        {
            // Returns IntPtr.Zero for an empty or missing path. LoadLibrary also returns zero if
            // the file cannot be loaded, so callers must check.
            if (!string.IsNullOrEmpty(dllPath) && File.Exists(dllPath))
            { 
                return LoadLibrary(dllPath);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Function to unload the library handle
        /// </summary>
        /// <param name="hModule"></param>
        /// <returns></returns>
        public static bool LibraryUnLoader(IntPtr hModule)
        {
            // Each successful load adds a reference, so unloading takes one call here for each
            // load. A zero handle returns false.
            if (hModule != IntPtr.Zero)
            { 
                return FreeLibrary(hModule);
            }

            return false;
        }

        public static void SetDllLoadingPath(string path)
        {
            // Changes the DLL search path for the whole process, not only this class. Passing null
            // restores the default search order.
            SetDllDirectory(path);
        }
    }
}
