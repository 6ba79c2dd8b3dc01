using System;

namespace MitaBex.Reflection
{
    /// <summary>
    /// 情報化するプロパティと、その情報化対象を示します.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultInfoAttribute : Attribute
    {
        /// <summary>
        /// プロパティが属する情報化対象を取得します.
        /// </summary>
        public InfomationTarget Target { get; }

        /// <summary>
        /// 情報化対象を指定して初期化します.
        /// </summary>
        /// <param name="target">プロパティが属する情報化対象.</param>
        public DefaultInfoAttribute(InfomationTarget target)
        {
            Target = target;
        }
    }
}
