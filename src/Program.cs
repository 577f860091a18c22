/*
 * Starts the WinForms app only when no other instance is running, then sets up Serilog and a small
 * DI container and runs the main form. Logs go to the console, to a rolling main file, and to a
 * warnings-and-above error file under VarGlobals.GlobalPathLog. The provider built here resolves
 * FrmMain and is disposed once the form's message loop ends.
 */
using System.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Exceptions;
using WebApi_Cfg.Classes;
using Serilog.Debugging;

namespace WebApi_Cfg
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Process current = Process.GetCurrentProcess();
            // The current process is included in this list, so a count above one means another
            // copy exists.
            Process[] processes = Process.GetProcessesByName(current.ProcessName);
            // Under Mono every instance is named after the runtime, so instances are found by their command line.
            if (Type.GetType("Mono.Runtime") != null)
                processes = Process.GetProcesses().Where(IsMonoInstance).ToArray();
            if (processes.Length > 1)
                MessageBox.Show("Application already running!!", "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {

                string logpath = VarGlobals.GlobalPathLog + VarGlobals.GlobalFileName + ".log";

                string logpatherror = VarGlobals.GlobalPathLog + VarGlobals.GlobalFileName + "_error.log";

                Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("AppGuid", VarGlobals.GlobalAppGuid)
                .Enrich.WithExceptionDetails()
                .Enrich.FromLogContext()
                .MinimumLevel.Verbose()
                .WriteTo.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .WriteTo.Logger(l => l.WriteTo.File(logpath, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss,fff} {Level:u3} {AppGuid} - {Message:lj}{NewLine}{Exception}", fileSizeLimitBytes: 10485760, shared: true, retainedFileCountLimit: 31, rollOnFileSizeLimit: true))
                .WriteTo.Logger(l => l.WriteTo.File(logpatherror, restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Warning, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss,fff} {Level:u3} {AppGuid} - {Message:lj}{NewLine}{Exception}", fileSizeLimitBytes: 10485760, shared: true, retainedFileCountLimit: 31, rollOnFileSizeLimit: true))
                .CreateLogger();

                // Serilog's own internal error messages go to an empty handler and are discarded.
                SelfLog.Enable(msg => { });
                Log.Information("*** Starting {app} ***", VarGlobals.GlobalFileName);
                ApplicationConfiguration.Initialize();
                var services = new ServiceCollection();
                services.AddTransient<FrmMain>();
                services.AddScoped<IContextService, ContextService>();
                // No scope is created here, so any scoped service taken from this provider lives
                // as long as the provider itself.
                var serviceProvider = services.BuildServiceProvider();
                try
                {
                    Application.Run(serviceProvider.GetRequiredService<FrmMain>());
                    // Run blocks until the main form closes; only then are buffered log events
                    // flushed.
                    Log.CloseAndFlush();
                }
                finally
                {
                    serviceProvider.Dispose();
                }
            }
        }

        private static bool IsMonoInstance(Process process)
        {
            try
            {
                // /proc/<pid>/cmdline holds NUL-separated arguments; a match needs a mono
                // executable first and this app's file name among the remaining arguments. Any
                // read error, such as a process that has exited or a system without /proc, counts
                // as no match.
                var args = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                return Path.GetFileName(args[0]).StartsWith("mono") && args.Skip(1).Any(a => Path.GetFileName(a) == Path.GetFileName(VarGlobals.GlobalFilePath));
            }
            catch
            {
                return false;
            }
        }
    }
}
