/*
 * Tests Env's stop flag: Delay returns true when another thread sets IsStopRequest, with
 * IsContinue then false. It returns false after a full wait, with IsContinue still true. AppName
 * and AppVersion come from the entry assembly's product attribute and version.
 */
using MitaBex.Environment;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Xunit;

namespace MitaBex.Tests
{
    /// <summary>
    /// Envのテスト.
    /// </summary>
    public class EnvTests : IDisposable
    {
        /// <summary>
        /// IsStopRequest is static, so it is reset after each test; otherwise a stop set in one
        /// test would carry into later ones such as DelayWithoutStopRequestReturnsFalse.
        /// </summary>
        public void Dispose()
        {
            Env.IsStopRequest = false;
        }

        [Fact]
        public void DelayEndsEarlyOnStopRequestFromAnotherThread()
        {
            var watch = Stopwatch.StartNew();
            new Thread(() => { Thread.Sleep(200); Env.IsStopRequest = true; }).Start();
            Assert.True(Env.Delay(10000));
            Assert.True(watch.ElapsedMilliseconds < 5000);
            Assert.False(Env.IsContinue);
        }

        [Fact]
        public void DelayWithoutStopRequestReturnsFalse()
        {
            Assert.False(Env.Delay(100));
            Assert.True(Env.IsContinue);
        }

        [Fact]
        public void AppNameAndVersionAreThoseOfTheEntryAssembly()
        {
            var entry = Assembly.GetEntryAssembly();
            Assert.Equal(entry.GetCustomAttribute<AssemblyProductAttribute>().Product, Env.AppName);
            Assert.Equal(entry.GetName().Version.ToString(), Env.AppVersion);
        }
    }
}
