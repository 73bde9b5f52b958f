/*
 * Writes the given account lines to a temporary file, picks a free loopback port, starts the
 * NAVM2MServer process on it (through the mono launcher when running on Mono), and blocks until
 * its output reports "listening". Only then is the NAVM2MBaseUrl setting pointed at the new
 * address. Dispose puts back the setting value read when the object was created, stops the process
 * and deletes the accounts file. Every output line the process writes is kept in Naplo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DRANOVIA.Tests
{
    /// <summary>
    /// Starts the NAV M2M stand-in server (stubs/NAVM2MServer) on a free 127.0.0.1 port with a temporary accounts
    /// file (lines "user;password;nonce;firstKeyPart"), points the program's NAVM2MBaseUrl setting at it, and stops it
    /// on Dispose. The test project builds the server; when its exe is missing it is built here.
    /// </summary>
    public sealed class M2MSzerver : IDisposable
    {
        private readonly Process folyamat;
        private readonly string fiokFile = Path.GetTempFileName();
        /// <summary>
        /// Read during field initialisation, before the constructor overwrites the setting, so
        /// Dispose can put the earlier address back.
        /// </summary>
        private readonly string regiCim = Properties.Settings.Default.NAVM2MBaseUrl;
        /// <summary>
        /// Appended from the process output event callback, under a lock on the builder itself.
        /// </summary>
        public readonly StringBuilder Naplo = new StringBuilder();
        public string Cim { get; }

        public M2MSzerver(params string[] fiokok)
        {
            File.WriteAllLines(fiokFile, fiokok);
            // Port 0 makes the OS choose a free port; the listener is stopped right away so the
            // server process can bind that same port.
            var figyelo = new TcpListener(IPAddress.Loopback, 0);
            figyelo.Start();
            int port = ((IPEndPoint)figyelo.LocalEndpoint).Port;
            figyelo.Stop();

            string exe = Exe();
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Arguments are the port and then the quoted accounts path, e.g. `51234
            // "/tmp/tmp1.tmp"`; on Mono the quoted exe path comes first and mono is the program
            // started.
            var psi = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port + " \"" + fiokFile + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            var kesz = new ManualResetEventSlim();
            folyamat = new Process { StartInfo = psi };
            folyamat.OutputDataReceived += (s, e) =>
            {
                lock (Naplo) Naplo.AppendLine(e.Data);
                // e.Data is null when the stream ends, so that line is logged but can't signal
                // readiness.
                if (e.Data != null && e.Data.Contains("listening")) kesz.Set();
            };
            folyamat.Start();
            folyamat.BeginOutputReadLine();
            // When the timeout expires, Dispose kills the process and deletes the file; the
            // setting has not been changed yet, so restoring it leaves it as it was.
            if (!kesz.Wait(TimeSpan.FromSeconds(60)))
            {
                Dispose();
                throw new Exception("Az NAVM2MServer nem indult el: " + Naplo);
            }
            Cim = "http://127.0.0.1:" + port + "/";
            Properties.Settings.Default["NAVM2MBaseUrl"] = Cim;
        }

        private static string Exe()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string konfig = dir.Parent.Name; // bin/Debug/net48 → Debug
            // Climbs from the output folder to the first ancestor that holds
            // stubs/NAVM2MServer/NAVM2MServer.csproj.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "NAVM2MServer", "NAVM2MServer.csproj")))
                dir = dir.Parent;
            if (dir == null) throw new Exception("A stubs/NAVM2MServer nem található.");
            string proj = Path.Combine(dir.FullName, "stubs", "NAVM2MServer");
            // The exe is expected under the same build configuration as the test assembly, e.g.
            // bin/Debug/net48.
            string exe = Path.Combine(proj, "bin", konfig, "net48", "NAVM2MServer.exe");
            if (!File.Exists(exe))
            {
                var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + proj + "\" -c " + konfig + " -nologo -v q") { UseShellExecute = false });
                build.WaitForExit();
            }
            return exe;
        }

        public void Dispose()
        {
            Properties.Settings.Default["NAVM2MBaseUrl"] = regiCim;
            // The InvalidOperationException catch covers the cases where the process has no
            // running instance that can be queried or killed.
            try { if (!folyamat.HasExited) folyamat.Kill(); folyamat.WaitForExit(5000); } catch (InvalidOperationException) { }
            File.Delete(fiokFile);
        }
    }
}
