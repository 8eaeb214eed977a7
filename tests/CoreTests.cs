/*
 * Exercises the command-line parser, path conversions, named-group extraction, the circular byte
 * queue and the threading helpers, each through its edge cases. Every test builds its own objects
 * and checks exact results. The last test signals Shutdown before it tests AbortAndWait.
 */
using System.Collections;
using RALNOZA.Collections;
using RALNOZA.Text.CommandLineParser;
using RALNOZA.Text.RegularExpressions;
using RALNOZA.Threading;

namespace RALNOZA.Tests
{
    public class CoreTests
    {
        [Fact]
        public void CommandLine_SwitchesFlagsAndRepeats()
        {
            var parser = new CommandLineParser();
            // Expects keys lower-cased, in order of first use, with "run" dropped. A bare -v
            // becomes "True", and a repeated -f gathers its values into a list. The extra words
            // after "b" join it as "b c", with the double space made single.
            var map = parser.ParseCommandLineArgument("run -IP 127.0.0.1 -v -f a -f b  c");
            Assert.Equal(new[] { "ip", "v", "f" }, map.Keys);
            Assert.Equal("127.0.0.1", parser["ip"]);
            Assert.Equal("True", parser.GetValueAsString("v"));
            Assert.Equal(new ArrayList { "a", "b c" }, parser["f"]);
            // A value that is a list gives an empty string here. The indexer below matches only
            // the stored lower-case key, so "IP" throws.
            Assert.Equal("", parser.GetValueAsString("f"));
            Assert.Throws<KeyNotFoundException>(() => parser["IP"]);

            // Each argument is followed by one space, including the last.
            Assert.Equal("-a 1 ", StringUtils.ConvertTostring(new[] { "-a", "1" }));
            Assert.Equal("1", new CommandLineParser().ParseCommandLineArgument(new[] { "-PORT", "1" })["port"]);
        }

        [Fact]
        public void Paths_RelativeNetworkAndConversions()
        {
            Assert.True(PathUtils.IsPathRelative("a/b.txt"));
            Assert.False(PathUtils.IsPathRelative("/a/b.txt"));
            Assert.True(PathUtils.IsNetworkPath("//share/data"));
            Assert.False(PathUtils.IsNetworkPath("/share/data"));

            // The joined result uses backslashes even though both inputs use slashes.
            Assert.Equal(@"\base\dir\sub\x.txt", PathUtils.ConvertToAbsolute("/base/dir", "sub/x.txt"));
            // The last part of the base, file.cfg, is dropped as a file name, so .. climbs from
            // /base/dir to /base.
            Assert.Equal(@"\base\x.txt", PathUtils.ConvertToAbsolute("/base/dir/file.cfg", "../x.txt"));
            // A second path that is already absolute, or a target that is already relative, comes
            // back unchanged.
            Assert.Equal("/abs/x.txt", PathUtils.ConvertToAbsolute("/base", "/abs/x.txt"));
            Assert.Equal(@"sub\x.txt", PathUtils.ConvertToRelative("/base/dir", "/base/dir/sub/x.txt"));
            Assert.Equal(@"..\other\x.txt", PathUtils.ConvertToRelative("/base/dir/", "/base/other/x.txt"));
            Assert.Equal("rel/x.txt", PathUtils.ConvertToRelative("/base", "rel/x.txt"));
        }

        [Fact]
        public void Regex_ExtractsNamedGroups()
        {
            var values = new Dictionary<string, string> { { "port", "old" } };
            // Group values are written into the dictionary, replacing the "old" port.
            Assert.True(RegexUtility.ExtractParameters(@"(?<host>[\w.]+):(?<port>\d+)", "at example.org:8080", values));
            Assert.Equal(("example.org", "8080"), (values["host"], values["port"]));
            // With no match the call returns false and leaves earlier values in place.
            Assert.False(RegexUtility.ExtractParameters(@"(?<port>\d+)", "none", values));
            Assert.Equal("8080", values["port"]);
        }

        [Fact]
        public void CircularByteQueue_DropsOldestAndBoundsCounts()
        {
            Assert.ThrowsAny<Exception>(() => new CircularByteQueue(0));
            var queue = new CircularByteQueue(3);
            var data = new byte[] { 1, 2, 3, 4 };
            // Four bytes exceed a capacity of three and throw, while exactly three fit.
            Assert.Throws<Exception>(() => queue.EnqueueBytes(ref data, 4));
            Assert.True(queue.EnqueueBytes(ref data, 3));
            // The queue is full, so the call returns false, but 9 is still stored by dropping the
            // oldest byte: the queue goes from 1,2,3 to 2,3,9 and the count stays 3.
            Assert.False(queue.EnqueueByte(9));
            Assert.Equal(3, queue.GetCount());

            byte one = 0;
            Assert.True(queue.DequeueByte(ref one));
            Assert.Equal(2, one);
            var output = new byte[5];
            // Asks for five bytes and gets the two that are left, 3 and 9.
            Assert.Equal(2, queue.DequeueBytes(ref output, 5));
            Assert.Equal(new byte[] { 3, 9 }, output[..2]);
            Assert.False(queue.DequeueByte(ref one));
        }

        [Fact]
        public void EventOnSignal_RaisesOnSignalOrCompletesAbort()
        {
            var signal = new ManualResetEvent(false);
            var raised = new ManualResetEvent(false);
            var args = new EventArgs();
            object received = null;
            using var watcher = new EventOnSignal<EventArgs>(signal, args);
            watcher.EventSignaled += (_, e) => { received = e; raised.Set(); };
            signal.Set();
            Assert.True(raised.WaitOne(5000));
            // The handler gets the very args instance passed to the constructor.
            Assert.Same(args, received);

            // Reset right after the constructor starts no second waiter; the race is narrow, so
            // it is tried many times at once.
            var again = new ManualResetEvent(false);
            var calls = 0;
            Parallel.For(0, 1000, _ =>
            {
                var reset = new EventOnSignal<EventArgs>(again, args);
                reset.Reset();
                reset.EventSignaled += (_, _) => Interlocked.Increment(ref calls);
            });
            again.Set();
            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref calls) >= 1000, 5000));
            // The pause lets any second raise arrive before the count is checked, so a duplicate
            // would push it past 1000.
            Thread.Sleep(200);
            Assert.Equal(1000, calls);

            using var aborted = new EventOnSignal<EventArgs>(new ManualResetEvent(false), args);
            // Aborting a watcher whose handle is never set still sets AbortCompleteEvent.
            // ResetAbort then clears both flags.
            aborted.Abort();
            Assert.True(aborted.AbortCompleteEvent.WaitOne(5000));
            Assert.True(aborted.IsAbortSignaled);
            aborted.ResetAbort();
            Assert.False(aborted.IsAbortSignaled || aborted.IsAbortCompleteSignaled);
        }

        [Fact]
        public void TimeoutAndAutoSignalEvents_SetTheirHandles()
        {
            using (var timeout = new TimeoutEvent(20))
            {
                // The handle sets itself well inside the five-second wait.
                Assert.True(timeout.WaitHandle.WaitOne(5000));
            }

            var handle = new ManualResetEvent(false);
            using (new AutoSignalEvent(handle))
            {
                // The handle stays unset while the object lives and is set by Dispose.
                Assert.False(handle.WaitOne(0));
            }
            Assert.True(handle.WaitOne(0));
        }

        [Fact]
        public void AbortableObject_DisposeAbortsAndShutdownEndsWaits()
        {
            var worker = new AbortableObject();
            worker.Dispose();
            Assert.True(worker.IsAbortSignaled);
            // A second Dispose must not throw.
            worker.Dispose();

            Shutdown.SignalShutdown();
            Assert.True(Shutdown.IsSignaled);
            var started = DateTime.UtcNow;
            // Once shutdown is signalled, the wait must end well before its 10000 limit, checked
            // here at five seconds.
            new AbortableObject().AbortAndWait(10000);
            Assert.True(DateTime.UtcNow - started < TimeSpan.FromSeconds(5));
        }
    }
}
