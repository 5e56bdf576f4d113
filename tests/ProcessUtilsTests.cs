/*
 * Checks ProcessUtils against Unix tools, so printf and /bin/sleep must exist. It tests that
 * arguments containing spaces reach the child intact and that output arrives line by line
 * alongside an exit callback. It also tests that a missing program throws Win32Exception and that
 * KillProcess matches only the exact lowercase name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using qrcp_win.Utils;
using Xunit;

namespace qrcp_win.Tests
{
    public class ProcessUtilsTests
    {
        [Fact]
        public void StartProcess_QuotesEachArgument_HandsOnLines_ReportsExit()
        {
            var lines = new List<string>();
            var outputEnded = new ManualResetEvent(false);
            var exited = new ManualResetEvent(false);

            // Printf applies the format once per argument, so "a b" yields a single line only if
            // it is passed as one argument.
            bool started = ProcessUtils.StartProcess("printf", new[] { "<%s>\\n", "a b", "c" },
                (s, e) => { if (e.Data == null) outputEnded.Set(); else lines.Add(e.Data); },
                (s, e) => exited.Set());

            Assert.True(started);
            Assert.True(outputEnded.WaitOne(10000));
            Assert.True(exited.WaitOne(10000));
            Assert.Equal(new[] { "<a b>", "<c>" }, lines);
        }

        [Fact]
        public void StartProcess_MissingTool_Throws()
        {
            Assert.Throws<Win32Exception>(() => ProcessUtils.StartProcess("/nonexistent/qrcp_tool", new string[0]));
        }

        [Fact]
        public void KillProcess_EndsOnlyProcessesWithTheLowercaseName()
        {
            // The process id keeps concurrent runs apart, and the capitals make the first,
            // mixed-case kill miss.
            string name = "QrcpSlp" + Process.GetCurrentProcess().Id;
            string copy = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", copy, true);
            Process sleeper = Process.Start(copy, "30");
            try
            {
                ProcessUtils.KillProcess(name);
                Assert.False(sleeper.WaitForExit(1000));

                ProcessUtils.KillProcess(name.ToLower());
                Assert.True(sleeper.WaitForExit(10000));
            }
            finally
            {
                if (!sleeper.HasExited)
                {
                    sleeper.Kill();
                }
                File.Delete(copy);
            }
        }
    }
}
