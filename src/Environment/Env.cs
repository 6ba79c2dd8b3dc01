/*
 * Holds process-wide static settings: the data folder, an optional override path, the application
 * name and version read from the entry assembly, and a stop-request flag. Delay waits in short
 * slices and checks that flag after each one, so long waits can end as soon as IsStopRequest is
 * set from another thread.
 */
using System;

namespace MitaBex.Environment
{
    /// <summary>
    /// アプリケーションの実行環境に関するユーティリティ.
    /// </summary>
    public class Env
    {
        /// <summary>
        /// アプリケーションが利用するデータフォルダの情報を取得または設定します.
        /// </summary>
        public static AppDataFolder DataDirectory { get; set; } = null;

        /// <summary>
        /// アプリケーションのデータを保存する場所のパスを取得または設定します.<para />
        /// 通常は <see cref="DataDirectory"/>が利用されるが、本プロパティが有効の場合は
        /// このプロパティに設定したパスを保存先に利用します.
        /// </summary>
        public static string FileDataPath { get; set; } = "";

        /// <summary>
        /// アプリケーションが停止要求されているかどうかを示す値を取得または設定します.<para />
        /// trueの場合は停止要求されています.
        /// </summary>
        public static bool IsStopRequest { get; set; } = false;

        /// <summary>
        /// アプリケーションが実行可能な状態かどうかの値を取得します.
        /// </summary>
        public static bool IsContinue => !IsStopRequest;

        /// <summary>
        /// 指定されたミリ秒処理を遅延、停止させます.<para />
        /// <para />
        /// IsStopRequestがtrueの場合は呼び出しを直ちに終了させます.
        /// </summary>
        /// <param name="milliSeconds">待ち時間</param>
        /// <returns>停止要求により終了した場合はtrueが返却されます.</returns>
        public static bool Delay(int milliSeconds)
        {
            // The wait is rounded down to whole 50 ms slices by integer division. For example, 120
            // waits 100 ms over 2 slices, and anything under 50, including negatives, returns
            // false at once without sleeping.
            for (int i = 0; i < milliSeconds / 50; i++)
            {
                System.Threading.Thread.Sleep(50);
                // The flag is read only after each sleep, so a stop that was already requested
                // still costs one 50 ms slice.
                if (IsStopRequest) return true;
            }
            return false;
        }

        /// <summary>
        /// アプリケーション名を取得または設定します.
        /// </summary>
        public static string AppName { get; set; } = new Microsoft.VisualBasic.ApplicationServices.AssemblyInfo(System.Reflection.Assembly.GetEntryAssembly()).ProductName;

        /// <summary>
        /// アプリケーションのバージョン文字列を取得または設定します.
        /// </summary>
        public static string AppVersion { get; set; } = new Microsoft.VisualBasic.ApplicationServices.AssemblyInfo(System.Reflection.Assembly.GetEntryAssembly()).Version.ToString();
    }
}
