/*
 * Program entry point that parses the command line, requires the caller to be in the
 * Administrators role, then either runs a disk request from the console or opens the wizard form.
 * Arguments only set static flags. The bare words mirror and create, or /s, switch to console
 * mode; otherwise SolviRoForm starts with any target given by /t. In console mode
 * ExecuteConsoleMode checks the disks against ManagedDisk's lists, sends a mirror or create
 * request, and its return value becomes the process exit code. Messages appear in boxes only when
 * reporting is on (/r, /help, or a non-admin GUI start), and every box shown ends the process with
 * its code.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Reflection;
using Cyverix.Common;

namespace solviRo
{
    public class SolviRoUI
    {
        // Exit codes
        const int EXIT_FAILURE_GENERIC = 1;
        /// <summary>
        /// Codes 2 to 10 each name the check that failed; EXIT_FAILURE_GENERIC is returned by
        /// ExecuteConsoleMode for unexpected exceptions, and Main's own catch exits with the same
        /// value 1.
        /// </summary>
        const int EXIT_FAILURE_BAD_ARGS = 2;
        const int EXIT_FAILURE_TARGET_NOT_ALLOWED = 3;
        const int EXIT_FAILURE_SOURCE_NOT_ALLOWED = 4;
        const int EXIT_FAILURE_METHOD_FAILED = 5;
        const int EXIT_FAILURE_NO_TARGETS = 6;
        const int EXIT_FAILURE_NO_SOURCES = 7;
        const int EXIT_FAILURE_INVALID_TARGET = 8;
        const int EXIT_FAILURE_INVALID_SOURCE = 9;
        const int EXIT_FAILURE_NOT_ADMIN = 10;
        const int EXIT_SUCCESS = 0;

        /// <summary>
        /// Set by mirror and cleared by create, so the last of the two on the command line wins.
        /// With neither, a console run creates rather than mirrors: /t 1/0/2 /s 1/0/3 calls
        /// CreateRdrDisk and does not use the source.
        /// </summary>
        static bool m_IsMirrorRequested = false;
        /// <summary>
        /// Turned on by mirror, create or /s; while it stays false, Main opens the wizard form.
        /// </summary>
        static bool m_consoleMode = false;
        /// <summary>
        /// While this is false, ReportSelnovanInfo shows nothing and does not exit, so every caller must
        /// return or exit on its own.
        /// </summary>
        static bool m_allowReporting = false;
        /// <summary>
        /// Set by /f; replaces the allowed-list checks in ExecuteConsoleMode with a check that the
        /// disks are merely present in ManagedDisk's lists.
        /// </summary>
        static bool m_forceMirroring = false;

        /// <summary>
        /// Null unless /t (or /s for the source) is given; set to an empty string when the value
        /// does not match the digit pattern.
        /// </summary>
        static string m_targetDisk;
        static string m_sourceDisk;
        
        /// <summary>
        /// Windows Forms message boxes and the wizard form need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Load string resources
                //
                LocalizedString.LoadResource("SOLVIRO", 
                    typeof(solviRo.SolviRoUI).Namespace + ".Properties.Strings",
                    System.Reflection.Assembly.GetExecutingAssembly());
                TR.Main.TraceI("===================================================================");
                TR.Main.TraceI("ftSysRdrAssist invoked as: {0}", Environment.CommandLine);
                // Index 0 is the program path, so arguments are parsed only when at least one more
                // is present. Parsing may already show help or an error and end the process, which
                // is why the string resources are loaded first.
                if (Environment.GetCommandLineArgs().Length > 1)
                    ProcessArguments();
                TR.Main.TraceV("Target={0}, Source={1}, force={2}, reporting={3}, consoleMode={4}",
                    m_targetDisk, m_sourceDisk, m_forceMirroring, m_allowReporting, m_consoleMode);

                // Check if Admin
                WindowsIdentity id = WindowsIdentity.GetCurrent();
                WindowsPrincipal p = new WindowsPrincipal(id);
                // The check runs after parsing, so /help and argument errors are answered even for
                // a caller who is not an administrator.
                bool isAdmin = p.IsInRole(WindowsBuiltInRole.Administrator);
                if (!isAdmin)
                {
                    // A GUI start always shows the message; a console start shows it only when /r
                    // was given.
                    if (!m_consoleMode)
                        m_allowReporting = true;
                    TR.Main.TraceE("Not an Admin!");
                    ReportSelnovanInfo(TR.LocalIds.NotAdmin, EXIT_FAILURE_NOT_ADMIN, true);
                    // Reached only when reporting is off, because ReportSelnovanInfo exits after
                    // showing its box.
                    Environment.Exit(EXIT_FAILURE_NOT_ADMIN);
                }

                // Decide if we are in console or UI mode
                //
                if (m_consoleMode)
                {
                    // The returned EXIT_ code becomes the process exit code; with reporting on,
                    // any report made during the run has already ended the process before this is
                    // reached.
                    Environment.Exit(
                        ExecuteConsoleMode(m_IsMirrorRequested, m_targetDisk, m_sourceDisk, m_forceMirroring));
                }
                else
                {
                    TR.Main.TraceI("Starting in GUI mode");

                    // Run the Wizard
                    SolviRoForm f = new SolviRoForm(m_targetDisk);
                    Application.DoEvents();
                    // Blocks until the wizard form closes; the target from /t, possibly null or
                    // empty, is handed to the form.
                    Application.Run(f);
                }
            }
            catch (Exception ex)
            {
                // Any exception outside ExecuteConsoleMode's own handler, including from parsing,
                // the admin check or the form, ends the process with code 1.
                TR.Main.TraceX(ex);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Validates the disks, then sends a mirror or create request and returns one of the EXIT_
        /// codes. With reporting on, every report, including success, ends the process inside
        /// ReportSelnovanInfo.
        /// </summary>
        private static int ExecuteConsoleMode(bool isMirrorRequested,
            string target,
            string source,
            bool force)
        {
            TR.Main.TraceI("Starting in console mode");

            // We'll return something from the method call,
            // however it's logic is fully embedded in the call to
            // skip all the extra GUI logic required.
            int exitCode = 0;

            TR.Main.TraceV("+ Main.ExecuteConsoleMode(): Mirror={0}, target={1}, source={2}, force={3}",
                isMirrorRequested, target, source, force);
            try
            {
                string methodResult;
                // Snapshot of the disk lists; every check below and the final request use this
                // same object.
                ManagedDisk mgd = ManagedDisk.GetConfig();

                // Check for the target disk
                //
                if (force)
                {
                    // In this case, we MAY be doing a split/merge.  Only the system drive is excluded
                    if (!mgd.m_configuredDisks.Contains(mgd.IdentifyParent(target))
                        && !mgd.m_unconfiguredDisks.Contains(target)
                        && !mgd.m_otherDisks.Contains(target))
                    {
                        // With force, the target only has to exist: its parent is looked up among
                        // configured disks, while the unconfigured and other lists are searched
                        // for the target itself.
                        TR.Main.TraceE(" -- The target is not one of the disks detected on the system! Is ftSysMad running?");
                        ReportSelnovanInfo(TR.LocalIds.TargetInvalid, EXIT_FAILURE_INVALID_TARGET, true);
                        // The return is needed because ReportSelnovanInfo comes back without
                        // exiting when reporting is off.
                        return EXIT_FAILURE_INVALID_TARGET;
                    }

                    // A create request has no source, so only a mirror checks it, using the same
                    // three lists.
                    if (isMirrorRequested)
                    {
                        if (!mgd.m_unconfiguredDisks.Contains(source)
                            && !mgd.m_configuredDisks.Contains(mgd.IdentifyParent(source))
                            && !mgd.m_otherDisks.Contains(source))
                        {
                            TR.Main.TraceE(" -- The source is not one of the disks detected on the system! Is ftSysMad running?");
                            ReportSelnovanInfo(TR.LocalIds.SourceInvalid, EXIT_FAILURE_INVALID_SOURCE, true);
                            return EXIT_FAILURE_INVALID_SOURCE;
                        }
                    }
                }
                else
                {
                    // With no target, check if we have everything we need to attempt mirrorng
                    if (mgd.m_unconfiguredDisks.Count == 0)
                    {
                        // Without force, at least one unconfigured disk must exist before the
                        // target is checked against the allowed list.
                        TR.Main.TraceE(" -- There are no unconfigured disks detected! Check if ftSysMad is running!");
                        ReportSelnovanInfo(TR.LocalIds.TpNoDisks, EXIT_FAILURE_NO_TARGETS, true);
                        return EXIT_FAILURE_NO_TARGETS;
                    }

                    // A null target, meaning /t was never given, fails without calling
                    // IsTargetAllowed.
                    if ((target == null) || (!mgd.IsTargetAllowed(target)))
                    {
                        TR.Main.TraceE(" -- Target ({0}) is not allowed!", target);
                        // The report joins the invalid-argument text with the allowed-target list
                        // text.
                        ReportSelnovanInfo(TR.LocalIds.InvalidArgs + TR.LocalIds.TpAllowedList,
                            EXIT_FAILURE_TARGET_NOT_ALLOWED,
                            true);
                        return EXIT_FAILURE_TARGET_NOT_ALLOWED;
                    }

                    if (isMirrorRequested)
                    {
                        if (mgd.m_configuredDisks.Count == 0)
                        {
                            TR.Main.TraceE(" -- There are no configured disks detected! Check if ftSysMad is running!");
                            ReportSelnovanInfo(TR.LocalIds.SpNoDisksForTarget, EXIT_FAILURE_NO_SOURCES, true);
                            return EXIT_FAILURE_NO_SOURCES;
                        }

                        // The source is judged together with the chosen target, not on its own.
                        if ((source == null) || (!mgd.IsSourceAllowed(target, source)))
                        {
                            TR.Main.TraceE(" -- Source({0}) is not allowed!", source);
                            ReportSelnovanInfo(TR.LocalIds.InvalidArgs + TR.LocalIds.SpAllowedList,
                                EXIT_FAILURE_SOURCE_NOT_ALLOWED,
                                true);
                            return EXIT_FAILURE_SOURCE_NOT_ALLOWED;
                        }
                    }
                }

                // A null result means the request was accepted; a string is the reason it was not.
                methodResult = null;
                if (isMirrorRequested)
                {
                    // Do a mirror operation
                    methodResult = mgd.MirrorDisks(target, source);
                }
                else
                {
                    // Create an RDR
                    methodResult = mgd.CreateRdrDisk(target);
                }

                String rptText = "";
                if (methodResult == null)
                {
                    if (isMirrorRequested)
                        rptText = TR.LocalIds.MethodRequested;
                    else
                        rptText = TR.LocalIds.MethodCreateOk;

                    // isError false shows an information box built from the HelpPrompt format and
                    // exits with 0 when reporting is on; otherwise the method falls through and
                    // returns 0.
                    ReportSelnovanInfo(rptText,
                        EXIT_SUCCESS,
                        false);
                }
                else
                {
                    // Failed request
                    if (isMirrorRequested)
                        rptText = String.Format(TR.LocalIds.MethodFailed, methodResult);
                    else
                        rptText = String.Format(TR.LocalIds.MethodCreateFailed, methodResult);

                    // With reporting on this exits with code 5, so the trace and assignment below
                    // run only when reporting is off.
                    ReportSelnovanInfo(rptText,
                    EXIT_FAILURE_METHOD_FAILED,
                    true);
                    TR.Main.TraceE(" -- Method failed, error {0}", methodResult);
                    exitCode = EXIT_FAILURE_METHOD_FAILED;
                }
            }
            catch (Exception ex)
            {
                // An unexpected error ends with the generic failure code.
                TR.Main.TraceX(ex);
                // Validation failures return above and never reach here; only an exception from
                // GetConfig, the checks, the request or a report ends with code 1.
                exitCode = EXIT_FAILURE_GENERIC;
            }
            TR.Main.TraceV("- Main.ExecuteConsoleMode()");
            return exitCode;
        }

        /// <summary>
        /// Walks the arguments once, setting the static flags. Most bad values only mark the list
        /// invalid, and InvalidArgs runs after the loop, so a /r placed later still turns on the
        /// error box.
        /// </summary>
        static void ProcessArguments()
        {
            string[] arguments = Environment.GetCommandLineArgs();

            bool isInvalidArgFound = false;
            for (int i = 1; i < arguments.Length; ++i)
            {
                // Switches are matched case-insensitively; the value after /t or /s is read from
                // the original array unchanged.
                switch (arguments[i].ToLower())
                {
                    case "/help":
                    case "/?":
                        m_allowReporting = true;
                        // Reporting was just turned on, so this shows the help and exits with 0;
                        // the break is never reached.
                        ReportSelnovanInfo(TR.LocalIds.HelpText,
                            EXIT_SUCCESS, false);
                        break;

                    case "/r":
                    case "/reporterrors":
                        // Only reports made after this point are shown; an error raised earlier in
                        // the loop, such as /t as the last argument, ends the process without a
                        // box.
                        m_allowReporting = true;
                        break;

                    case "/t":
                    case "/targetdisk":
                        int tArg = i + 1;
                        if (tArg < arguments.Length)
                        {
                            m_targetDisk = arguments[tArg];
                            // The value needs three digit runs separated by slashes, such as
                            // 1/0/2; when it matches, i moves past it so it is not read as an
                            // argument.
                            if (Regex.IsMatch(m_targetDisk, @"(\d+)/(\d+)/(\d+)"))
                                i = tArg;
                            else
                            {
                                // i is not advanced, so the rejected value is read again as an
                                // argument: /t /f leaves the target empty and still sets /f, while
                                // /t abc also hits the default case.
                                isInvalidArgFound = true;
                                m_targetDisk = "";
                            }
                        }
                        else
                            InvalidArgs();
                        break;
                    case "/s":
                    case "/sourcedisk":
                        int sArg = i + 1;
                        if (sArg < arguments.Length)
                        {
                            m_sourceDisk = arguments[sArg];
                            // /s alone is enough for console mode, even when its value is
                            // rejected.
                            m_consoleMode = true;
                            if (Regex.IsMatch(m_sourceDisk, @"(\d+)/(\d+)/(\d+)"))
                                i = sArg;
                            else
                            {
                                isInvalidArgFound = true;
                                m_sourceDisk = "";
                            }
                        }
                        else
                            isInvalidArgFound = true;
                        break;
                    case "/f":
                        m_forceMirroring = true;
                        break;
                    case "mirror":
                        m_IsMirrorRequested = true;
                        m_consoleMode = true;
                        break;
                    case "create":
                        m_IsMirrorRequested = false;
                        m_consoleMode = true;
                        break;
                    default:
                        isInvalidArgFound = true;
                        break;
                }
            }
            if (isInvalidArgFound)
                InvalidArgs();
        }

        /// <summary>
        /// With reporting off it returns at once and leaves exiting to the caller. With it on, it
        /// shows an error box using the UnableToExecute format or an information box using the
        /// HelpPrompt format, then exits with returnCode in both cases.
        /// </summary>
        static void ReportSelnovanInfo(string selnovanInfo, int returnCode, bool isError)
        {
            if (m_allowReporting)
            {
                if (isError)
                {
                    MessageBox.Show(
                        string.Format(TR.LocalIds.UnableToExecute, selnovanInfo),
                        "ftSysRdrAssist",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        Environment.Exit(returnCode);
                }
                else
                {
                    MessageBox.Show(
                        string.Format(TR.LocalIds.HelpPrompt, selnovanInfo),
                        "ftSysRdrAssist",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                        Environment.Exit(returnCode);
                }
            }
        }

        /// <summary>
        /// Always ends the process with code 2: through the error box when reporting is on, or
        /// directly when it is off.
        /// </summary>
        static void InvalidArgs()
        {
            if (m_allowReporting)
            {
                string errStr = TR.LocalIds.InvalidArgs 
                    + TR.LocalIds.HelpText;
                ReportSelnovanInfo(errStr,
                    EXIT_FAILURE_BAD_ARGS, true);
            }
            else
                Environment.Exit(EXIT_FAILURE_BAD_ARGS);
        }
    }
}
