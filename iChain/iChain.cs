/*
 * Installs an MSI package inside an existing Windows Installer transaction whose handle arrives on
 * the command line, after copying the package and a cab file into a per-product folder under
 * %SystemRoot%\Installer. Main parses the arguments and builds that cache; if copying fails in a
 * normal run, it relaunches its own executable elevated with /CacheOnly, so the child only builds
 * the cache and exits. Once the cache exists, the parent joins the transaction, installs from the
 * cached copy and commits. Progress goes to iChain.log through LogFile and the installer log to
 * iChainMsi.log, both in one temp subfolder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using Microsoft.Deployment.WindowsInstaller;

namespace iChain
{
    /// <summary>
    /// Appends plain or time-stamped lines to one file, opening and closing it on every call so no
    /// handle stays open between writes; File.AppendText creates the file on first write.
    /// </summary>
    class LogFile
    {
        private string m_sLogFileName;
        public LogFile(string sLogFileName)
        {
            m_sLogFileName = sLogFileName;
        }
        public void Log(string sLogText)
        {
            StreamWriter sw = File.AppendText(m_sLogFileName);
            sw.WriteLine("{0}", sLogText);
            sw.Flush();
            sw.Close();
        }
        public void TSLog(string sLogText)
        {
            StreamWriter sw = File.AppendText(m_sLogFileName);
            sw.WriteLine("{0} {1}: {2}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString(), sLogText);
            sw.Flush();
            sw.Close();
        }
    }

    class iChain
    {
        /// <summary>
        /// Union of every listed InstallLogModes flag, passed to Installer.EnableLog so the MSI log
        /// records errors, progress, action data and verbose and debug output together.
        /// </summary>
        private const InstallLogModes InstallLogFull = (InstallLogModes.FatalExit | InstallLogModes.Error | InstallLogModes.Warning | InstallLogModes.User | InstallLogModes.Info |
                                                        InstallLogModes.FilesInUse | InstallLogModes.ResolveSource | InstallLogModes.OutOfDiskSpace | InstallLogModes.ActionStart |
                                                        InstallLogModes.ActionData | InstallLogModes.Progress | InstallLogModes.CommonData | InstallLogModes.Verbose | InstallLogModes.ExtraDebug);

        /// <summary>
        /// Starts sExePath with the runas verb, which makes Windows ask for elevation, then waits
        /// by iMaxWaitSec: negative waits without limit, positive waits that many seconds, zero
        /// does not wait. Returns true once the process has started, whatever the child's exit code
        /// or a timed-out wait; returns false only when Process.Start throws Win32Exception, as
        /// when the prompt is declined. Other exceptions reach the caller.
        /// </summary>
        private static bool RunElevated(LogFile log, string sExePath, string sArgs, int iMaxWaitSec = -1)
        {
            log.Log("RunElevated: " + sExePath);
            log.Log("Args: " + sArgs);
            ProcessStartInfo Psi = new ProcessStartInfo();
            //Set the verb to runas. This is the operation that will launch elevated.
            Psi.Verb = "runas";
            Psi.FileName = sExePath;
            Psi.Arguments = sArgs;

            try
            {
                Process psChildProcess = Process.Start(Psi);
                //wait for it to exit
                if (iMaxWaitSec < 0)
                {
                    psChildProcess.WaitForExit();
                    log.Log("Elevated Child exited.");
                }
                else if (iMaxWaitSec > 0)
                {
                    // Seconds become milliseconds, so 30 gives a 30000 ms wait; a timeout only
                    // logs and leaves the child running.
                    bool bExited = psChildProcess.WaitForExit(iMaxWaitSec * 1000);
                    if (bExited)
                    {
                        log.Log("Elevated Child exited.");
                    }
                    else
                    {
                        log.Log("Elevated Child wait timed out.");
                    }
                }
                else
                {
                    log.Log("Elevated Child launched asynchronously.");
                }

                return true;
            }
            catch (Win32Exception InnerException)
            {
                // Logs the full exception text, stack trace included.
                log.Log("Exeception in RunElevated: " + InnerException.ToString());
            }

            return false;
        }
        /// <summary>
        /// Expects args[0] as a decimal transaction handle, args[1] as the MSI path, and optional
        /// later flags UI=2 for silent UI and /CacheOnly to build the cache and exit. Failures
        /// after logging starts are caught by the outer catch and only logged.
        /// </summary>
        static void Main(string[] args)
        {
            string strWhoami = Assembly.GetExecutingAssembly().Location;
            StringBuilder sbLogPath = new StringBuilder();
            // Reads TEMP from the user's stored environment, not this process's; if it is unset
            // there, nothing is appended and the path starts at "\iProInstLogs".
            sbLogPath.Append(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User));
            sbLogPath.Append("\\iProInstLogs");
            if (!Directory.Exists(sbLogPath.ToString()))
            {
                Directory.CreateDirectory(sbLogPath.ToString());
            }
            sbLogPath.Append("\\iChain.log");

            StringBuilder sbMsiPath = new StringBuilder();
            sbMsiPath.Append(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User));
            sbMsiPath.Append("\\iProInstLogs\\iChainMsi.log");

            LogFile MainLog = new LogFile(sbLogPath.ToString());
            MainLog.Log("===============================================================");
            MainLog.TSLog("Launching iChain");
            MainLog.Log("===============================================================");
            StringBuilder SbElevatedParentArgs = new StringBuilder();

            string ElevatedParentArgs = "";
            try
            {
                StringBuilder SbLog = new StringBuilder();
                SbLog.Append("iChain Args: ");
                // Builds two quoted copies of the arguments: the log form separates them with "\",
                // \"" and the relaunch form with a space. For args 12, C:\p.msi, UI=2 the relaunch
                // string is "12" "C:\p.msi" "UI=2"; with no args it stays empty and args[0] below
                // throws.
                for (int iArg = 0; iArg < args.Count(); iArg++)
                {
                    if (iArg == 0)
                    {
                        SbLog.Append('"');
                        SbElevatedParentArgs.Append("\"");
                    }
                    SbLog.Append(args[iArg]);
                    SbElevatedParentArgs.Append(args[iArg]);
                    if (iArg < args.Count() - 1)
                    {
                        SbLog.Append("\", \"");
                        SbElevatedParentArgs.Append("\" \"");
                    }
                    else
                    {
                        SbLog.Append('"');
                        SbElevatedParentArgs.Append("\"");
                    }
                }
                MainLog.Log("Arguments: " + args.Count());
                MainLog.Log(SbLog.ToString());
                ElevatedParentArgs = SbElevatedParentArgs.ToString();
                // Parses base 10 into a 32-bit value; a missing or non-numeric argument throws
                // into the outer catch, so nothing is installed.
                IntPtr transactionHandle = new IntPtr(Convert.ToInt32(args[0], 10));
                MainLog.Log("Transaction Handle: " + transactionHandle.ToString());
                string ProductPackagePath = args[1];
                MainLog.Log("Source MSI: " + ProductPackagePath);

                bool bUiOptionsSilent = false;
                bool bCacheOnly = false;
                // Flags are matched exactly and case-sensitively from the third argument on;
                // anything else is ignored.
                for (int iArg = 2; iArg < args.Count(); iArg++)
                {
                    if ("UI=2" == args[iArg])
                    {
                        bUiOptionsSilent = true;
                        MainLog.Log("Running in Silent Mode.");
                    }
                    if ("/CacheOnly" == args[iArg])
                    {
                        bCacheOnly = true;
                    }
                }
                Database productDb = new Database(ProductPackagePath);
                string ProductPackageDir = Path.GetDirectoryName(ProductPackagePath);

                // Reads ProductCode from the package's Property table; if the row is missing, the
                // fixed placeholder below names the cache folder instead.
                IList<string> listProductCode = productDb.ExecuteStringQuery("SELECT `Value` FROM `Property` WHERE `Property`='ProductCode'");
                string productCode = @"_{foo}";
                if (listProductCode.Count > 0)
                {
                    productCode = listProductCode[0];
                }

                // The folder becomes %SystemRoot%\Installer\_ plus the product code, so a code
                // {ABC} gives ...\Installer\_{ABC}; writing there needs elevation, which is why a
                // failed copy triggers the elevated relaunch.
                string LocalCacheDir = System.IO.Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Installer");
                LocalCacheDir = System.IO.Path.Combine(LocalCacheDir, "_" + productCode);

                string chainedMsiCachePath = Path.Combine(LocalCacheDir, Path.GetFileName(ProductPackagePath));
                MainLog.Log("MSI to install: " + chainedMsiCachePath);
                bool twiceElevatedChainerRestartSucceed;
                try
                {
                    MainLog.Log("Chained MSI Cache Directory: " + LocalCacheDir);
                    if (!Directory.Exists(LocalCacheDir))
                    {
                        Directory.CreateDirectory(LocalCacheDir);
                    }
                    // Both copies overwrite existing files; IntelHS.cab must sit beside the source
                    // MSI, and if either copy fails the catch below decides whether to relaunch or
                    // stop.
                    File.Copy(ProductPackagePath, chainedMsiCachePath, true);
                    string srcHDCabFile = Path.Combine(ProductPackageDir, "IntelHS.cab");
                    string cachedHDCabFile = System.IO.Path.Combine(LocalCacheDir, "IntelHS.cab");
                    File.Copy(srcHDCabFile, cachedHDCabFile, true);

                }
                catch (Exception FcException)
                {
                    MainLog.Log("Exception creating Cache: " + FcException.Message);
                    if (!bCacheOnly)
                    {
                        //Try re-running elevated to create the cache
                        //Note: this code is only reached if we are not elevated in the parent (this-first) instance.
                        ElevatedParentArgs += " /CacheOnly";
                        // Waits without limit for the child; true means only that the child
                        // started, not that its copy succeeded, while a declined or failed launch
                        // ends the run before the transaction is joined.
                        twiceElevatedChainerRestartSucceed = RunElevated(MainLog, strWhoami, ElevatedParentArgs);
                        if (twiceElevatedChainerRestartSucceed)
                        {
                            MainLog.Log("Elevated Lauch returned Success. Continue Install.");
                        }
                        else
                        {
                            MainLog.Log("Elevated Lauch Failed. Rollback Install.");
                            return;
                        }
                        //fall through to the install below.

                    }
                    else
                    {
                        MainLog.Log("Already Elevated and Cache still fails. Rollback Install.");
                        return;
                    }
                }
                if (bCacheOnly)
                {
                    //Done - return to the child-elevated parent
                    return;
                }
                Transaction txn = null;
                bool txnOpSucceeded = false;

                //Try joining the transaction old-fashion - like, before Server 2012, Windows 7, Windows Server 2008 R2.
                if (!txnOpSucceeded)
                {
                    try
                    {
                        MainLog.TSLog("Joining Transaction");
                        // Passing true hands ownership of the handle to the Transaction object,
                        // and Join(0) passes no attribute flags.
                        txn = Transaction.FromHandle(transactionHandle, true);
                        txn.Join(0);
                        txnOpSucceeded = true;
                    }
                    catch (Exception _e)
                    {
                        MainLog.Log("TransactionFromHandle Exception: " + _e.Message);
                    }
                }

                if (txnOpSucceeded && null != txn)
                {
                    if (bUiOptionsSilent)
                    {
                        Installer.SetInternalUI(InstallUIOptions.Silent);
                    }
                    else
                    {
                        Installer.SetInternalUI(InstallUIOptions.Basic);

                    }
                    // Overwrites iChainMsi.log on each run because append is false, and flushes
                    // every line so the log is complete up to any failure.
                    Installer.EnableLog(InstallLogFull, sbMsiPath.ToString(), false, true);
                    // Installs from the cached copy, not the source path, with ICHAIN set to TRUE;
                    // an exception here skips Commit and Close and lands in the outer catch.
                    Installer.InstallProduct(chainedMsiCachePath, "ICHAIN=TRUE");
                    txn.Commit();
                    txn.Close();
                }
            }
            catch (Exception Exception)
            {
                // Logs only the message, without the stack trace.
                MainLog.Log("Exception in Chainer: " + Exception.Message);
            }
        }
    }
}
