// Stand-in for 7-Zip's standalone 7za.exe, a Windows program: it hands its command on to
// the system's 7za (Debian's p7zip-full), which does the extraction, and returns 7za's exit code.
using System.Diagnostics;
using System.Linq;

class SevenZip
{
    static int Main(string[] args)
    {
        var psi = new ProcessStartInfo("7za", string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false
        };
        using (Process p = Process.Start(psi))
        {
            p.WaitForExit();
            return p.ExitCode;
        }
    }
}
