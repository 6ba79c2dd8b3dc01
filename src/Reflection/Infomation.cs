using System;
using System.Collections.Generic;
using System.Reflection;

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

    /// <summary>
    /// オブジェクトを情報化する.
    /// </summary>
    public static class Infomation
    {
        /// <summary>
        /// オブジェクトの対象のプロパティを、宣言順に「名前: 値」の行にして返却します.
        /// </summary>
        /// <param name="obj">情報化するオブジェクト.</param>
        /// <param name="target">情報化する対象.</param>
        /// <returns>オブジェクトの情報</returns>
        public static string ToInfomation(object obj, InfomationTarget target)
        {
            var lines = new List<string>();
            foreach (var property in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // DefaultInfoの無いプロパティと、除外するプロパティは対象外
                var info = property.GetCustomAttribute<DefaultInfoAttribute>();
                if (info != null && (info.Target & target) != 0 && (info.Target & InfomationTarget.NotTarget) == 0)
                {
                    lines.Add($"{property.Name}: {property.GetValue(obj)}");
                }
            }
            return string.Join(System.Environment.NewLine, lines);
        }
    }
}
