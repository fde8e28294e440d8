/*
 * Declares static managed entry points into native libraries so callers can set the default
 * printer, work with print-job ids and status through printtolib.dll, and load a DLL by name. Each
 * native library is located when one of its methods is first called, and these declarations
 * enforce no call order.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace renraVo
{
    class Module
    {
        /// <summary>
        /// FixedAddressValueType keeps this static field at one memory address for its lifetime.
        /// </summary>
        [FixedAddressValueType]
        internal static Int32 pinnedValue;
        /// <summary>
        /// After a false return, callers can read the Win32 error through Marshal.GetLastWin32Error
        /// because SetLastError is set.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);

        [DllImport("printtolib.dll", EntryPoint = "JobStatus", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int32 JobStatus(uint jobid);

        [DllImport("printtolib.dll", EntryPoint = "EndGetJobId", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int32 EndGetJobId();

        [DllImport("printtolib.dll", EntryPoint = "GetJobId", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int32 GetJobId();

        [DllImport("printtolib.dll", EntryPoint = "StartGetJobId", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int32 StartGetJobId(string printer);

        /// <summary>
        /// The handle comes back as IntPtr, which holds a full address in 32-bit and 64-bit
        /// processes; zero means the load failed.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr LoadLibrary(string Name);
    }
}
