/*
 * Prints the application name and version, then what Env.Delay(5000) returns when another thread
 * sets IsStopRequest after 200 ms, then this computer's system information.
 */
using MitaBex.Environment;
using System;
using System.Threading;

namespace Example
{
    /// <summary>
    /// MitaBexを利用するプログラムの例.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Console.WriteLine($"{Env.AppName} {Env.AppVersion}");

            // 200ミリ秒後に別スレッドから停止要求
            new Thread(() => { Thread.Sleep(200); Env.IsStopRequest = true; }).Start();
            Console.WriteLine($"Delay(5000) stopped: {Env.Delay(5000)}");

            Console.WriteLine(new ComputerSystemInfo().ToInfomation());
        }
    }
}
