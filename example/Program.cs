/*
 * Runs qrencode for each command-line argument to write a QR picture named qrN.png in the working
 * directory. It then loads that picture into a QRModel and prints its name, full path and pixel
 * size. Each run gets up to five seconds to report its exit before the program moves on.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using qrcp_win.Model;
using qrcp_win.Utils;

namespace qrcp_win.Example
{
    /// <summary>
    /// Writes a QR picture for each text with qrencode, holds it in a QRModel and prints it.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // The number is one-based, so the second argument writes qr2.png.
                string png = Path.GetFullPath($"qr{i + 1}.png");
                var exited = new ManualResetEvent(false);
                ProcessUtils.StartProcess("qrencode", new[] { "-o", png, args[i] },
                    (s, e) => { if (e.Data != null) Console.WriteLine(e.Data); },
                    (s, e) => exited.Set());
                if (!exited.WaitOne(5000))
                {
                    // On timeout, the tool is killed by its name rather than through the started
                    // process, and loading is skipped.
                    ProcessUtils.KillProcess("qrencode");
                    continue;
                }
                if (!File.Exists(png))
                {
                    Console.WriteLine($"Text {i + 1}: no picture written");
                    continue;
                }
                var model = new QRModel(png, Path.GetFileName(png), new Bitmap(png));
                Console.WriteLine($"{model.Name}: {model.Path}, {model.QrData.Width}x{model.QrData.Height}");
            }
        }
    }
}
