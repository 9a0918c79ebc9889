/*
 * Tests three Program behaviours, either through private static methods called by reflection via
 * TestSetup.CallProgram or by running WashAndGo.exe. The first test checks which exceptions the
 * crash handling ignores. The second checks that an uninstall run removes the EasyClean job from
 * the scheduler file, keeps other jobs and ends by itself. The third checks when a planned logon
 * EasyClean counts as already run.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Obrotia.PluginsFramework;
using Xunit;

namespace WashAndGo.Tests
{
    public class CrashAndSchedulerTests
    {
        /// <summary>
        /// The ignore decision has to depend on where an exception was thrown. The same
        /// InvalidOperationException thrown from a lambda is not ignored, so the names of these
        /// throwing classes in the stack trace are what tells the cases apart.
        /// </summary>
        private class BindingSourceFake
        {
            public static void Fail()
            {
                throw new InvalidOperationException();
            }
        }

        private class FillBackgroundCommandHandlerFake
        {
            public static void Fail()
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// HResult is set to 5 while NativeErrorCode keeps the default constructor's value.
        /// Win32Exception(5) must be ignored and this must not, which shows the check reads the
        /// native error code.
        /// </summary>
        private class OtherWin32Exception : Win32Exception
        {
            public OtherWin32Exception()
            {
                HResult = 5;
            }
        }

        public CrashAndSchedulerTests()
        {
            TestSetup.Init();
        }

        private static bool Ignored(Exception exception)
        {
            // The result comes back boxed as object and is unboxed to bool.
            return (bool)TestSetup.CallProgram("ShouldExceptionBeIgnored", exception);
        }

        /// <summary>
        /// The exception is returned after a real throw and catch so that it carries a stack trace.
        /// If the action does not throw, the result is null.
        /// </summary>
        private static Exception Thrown(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                return e;
            }
            return null;
        }

        [Fact]
        public void ShouldExceptionBeIgnored_Cases()
        {
            // A null exception must give false rather than throw.
            Assert.False(Ignored(null));
            // This exception is created but never thrown, so it has no stack trace.
            Assert.False(Ignored(new InvalidOperationException()));
            Assert.True(Ignored(Thrown(BindingSourceFake.Fail)));
            Assert.True(Ignored(Thrown(FillBackgroundCommandHandlerFake.Fail)));
            Assert.True(Ignored(Thrown(() => { throw new Win32Exception(5); })));
            Assert.False(Ignored(Thrown(() => { throw new OtherWin32Exception(); })));
            Assert.False(Ignored(Thrown(() => { throw new InvalidOperationException(); })));
        }

        [Fact]
        public void Uninstall_RemovesTheEasyCleanJobAndEnds()
        {
            // ApplicationData resolves under the test HOME, so this scheduler file belongs only to
            // the tests. It is rewritten every run with one WashAndGo job and one other job.
            string jobs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AbScheduler", "Scheduler.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(jobs));
            File.WriteAllText(jobs, "<Jobs><Job Name=\"WashAndGo EasyClean\" Program=\"WashAndGo.exe\" Argument=\"ScheduledEasyClean\" NextRun=\"2026-01-01T10:00:00\" />"
                + "<Job Name=\"Other\" /></Jobs>");
            // StartProgram appends this string after "WashAndGo.exe ", so the program receives one
            // argument with a space on each side of -UNINSTALL and must still recognise it.
            using (Process program = TestSetup.StartProgram(AppDomain.CurrentDomain.BaseDirectory, "\" -UNINSTALL \""))
            {
                // Exiting within 60 s shows that the uninstall run closes itself without a window
                // waiting.
                Assert.True(program.WaitForExit(60000));
            }
            Assert.DoesNotContain("WashAndGo EasyClean", File.ReadAllText(jobs));
            Assert.Contains("Other", File.ReadAllText(jobs));
        }

        [Fact]
        public void LogonEasyClean_RunsOnlyOnceThePlannedTimeHasPassed()
        {
            // A planned time already past gives false, a future time gives true, and no planned
            // time gives false.
            ApplicationSettings.Instance.NextPlannedEasyCleanRun = DateTime.Now.AddHours(-1);
            Assert.False((bool)TestSetup.CallProgram("HasTaskBeenExecutedAsPlanned"));
            ApplicationSettings.Instance.NextPlannedEasyCleanRun = DateTime.Now.AddHours(1);
            Assert.True((bool)TestSetup.CallProgram("HasTaskBeenExecutedAsPlanned"));
            ApplicationSettings.Instance.NextPlannedEasyCleanRun = null;
            Assert.False((bool)TestSetup.CallProgram("HasTaskBeenExecutedAsPlanned"));
        }
    }
}
