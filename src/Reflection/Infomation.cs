using System;

namespace MitaBex.Reflection
{
    /// <summary>
    /// 情報化対象
    /// </summary>
    [Flags]
    public enum InfomationTarget
    {
        /// <summary>
        /// 除外する.
        /// </summary>
        NotTarget = 1,

        /// <summary>
        /// データメンバが対象.
        /// </summary>
        DataMember = 2,

        /// <summary>
        /// メイン情報が対象.
        /// </summary>
        Infomation = 4,

        /// <summary>
        /// 詳細情報が対象.
        /// </summary>
        Details = 8
    }

    /// <summary>
    /// 情報化するオブジェクトのインターフェース
    /// </summary>
    public interface IInfomation
    {
        /// <summary>
        /// オブジェクトを情報化する.
        /// </summary>
        /// <param name="target">情報化する対象.</param>
        /// <returns>オブジェクトの情報</returns>
        string ToInfomation(InfomationTarget target = InfomationTarget.DataMember);
    }
}
