/*
 * Launches an executable hidden with redirected standard output, passing each output line and its
 * exit to optional callbacks, and kills every running process whose lowercased name equals a given
 * string.
 */
using System;
using System.Diagnostics;

namespace qrcp_win.Utils
{
    class ProcessUtils
    {
        /// <summary>
        /// 开启后台exe 工具
        /// </summary>
        /// <param name="runFilePath">exe路径</param>
        /// <param name="args">传入（参数）</param>
        /// <param name="process_Output">控制台 process.OutputDataReceived</param>
        /// <param name="process_Exited">退出回调 process.Exited</param>
        /// <returns></returns>
        public static bool StartProcess(string runFilePath, string[] args, DataReceivedEventHandler process_Output= null, EventHandler process_Exited=null)
        {
            //传参拼接
            string argString = "";
            foreach (var arg in args)
            {
                // Each argument is wrapped in double quotes so spaces stay inside one argument,
                // e.g. {a b, c} becomes "a b" "c" after the trailing space is trimmed.
                argString += $"\"{arg}\" ";
            }

            argString = argString.Trim();

            //新建Process对象

            Process process = new Process();

            //开启进程
            ProcessStartInfo psi = new ProcessStartInfo(runFilePath, argString);
            process.StartInfo = psi;
            //进程配置
            psi.CreateNoWindow = true;//是否启用窗口
            // Output redirection only works when shell execution is disabled.
            psi.UseShellExecute = false;//必须禁用外壳执行
            psi.RedirectStandardOutput = true;//启用输出控制台重定向
            //绑定输出流回调事件
            if (process_Output != null)
            {
                process.OutputDataReceived += process_Output;
            }
            //绑定退出回调
            if (process_Exited != null)
            {
                // Without this the Exited event is not raised.
                process.EnableRaisingEvents = true;
                process.Exited += process_Exited;
            }

            process.Start();
            // Asynchronous line reading starts here, so the output handler has to be attached
            // before this call.
            process.BeginOutputReadLine();

            return true;
        }

        /// <summary>
        /// 结束exe 工具
        /// </summary>
        /// <param name="processName">exe名称(小写)</param>
        /// <returns></returns>
        public static bool KillProcess(string processName)
        {
            Process[] processes = Process.GetProcesses();

            for (int i = 0; i < processes.Length; i++)
            {
                // ProcessName carries no .exe extension and only its side is lowercased, so the
                // argument must already be lowercase to match.
                if (processes[i].ProcessName.ToLower() == processName)
                {
                    processes[i].Kill();
                }
                // Every process object is disposed, whether it matched or not.
                processes[i].Dispose();
            }

            return true;
        }
    }
}
