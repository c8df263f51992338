using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

class SfxLauncher
{
    [STAThread]
    static int Main(string[] args)
    {
        string exePath = Assembly.GetExecutingAssembly().Location;
        string tempDir = Path.Combine(Path.GetTempPath(), "sfx_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        string sevenZipExe = Path.Combine(tempDir, "7za.exe");

        try
        {
            Directory.CreateDirectory(tempDir);

            // Extract 7za.exe from embedded resource
            using (Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SevenZipExe"))
            {
                if (resStream == null)
                {
                    MessageBox.Show("内部错误：无法加载解压组件。", "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 1;
                }
                using (FileStream fs = File.Create(sevenZipExe))
                {
                    resStream.CopyTo(fs);
                }
            }

            // Extract archive (appended to this exe) using 7za
            string args2 = string.Format("x \"{0}\" -t7z -o\"{1}\" -y -bsp1", exePath, tempDir);
            var psi = new ProcessStartInfo
            {
                FileName = sevenZipExe,
                Arguments = args2,
                UseShellExecute = false,
                CreateNoWindow = false,
                WorkingDirectory = tempDir
            };

            Console.WriteLine("正在解压安装文件，请稍候...");
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    MessageBox.Show("解压失败，请确保有足够磁盘空间后重试。\n错误代码: " + p.ExitCode,
                        "解压错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return p.ExitCode;
                }
            }

            // Run setup.exe
            string setupPath = Path.Combine(tempDir, "setup.exe");
            if (!File.Exists(setupPath))
            {
                MessageBox.Show("安装文件损坏：找不到 setup.exe", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            var psiSetup = new ProcessStartInfo
            {
                FileName = setupPath,
                WorkingDirectory = tempDir,
                UseShellExecute = true
            };
            using (Process ps = Process.Start(psiSetup))
            {
                ps.WaitForExit();
                return ps.ExitCode;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("安装过程中发生错误:\n" + ex.Message, "错误",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
        finally
        {
            try
            {
                if (Directory.Exists(tempDir))
                    Directory.Delete(tempDir, true);
            }
            catch { }
        }
    }
}
