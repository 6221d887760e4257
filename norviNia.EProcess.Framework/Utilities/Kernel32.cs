/*
 * Gives access to the Windows Beep function: frequency in hertz, duration in milliseconds.
 */
using System.Runtime.InteropServices; 


namespace norviNia.EProcess.Framework.Utilities
{
    public class Kernel32
    {
        [DllImport("kernel32.dll")]
        public static extern int Beep(int dwFreq, int dwDuration);
    }
}
