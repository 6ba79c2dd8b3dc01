// Stand-in for Windows Management Instrumentation (System.Management), which Mono does not implement.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Management
{
    /// <summary>
    /// WMIクラスのインスタンス.
    /// </summary>
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// プロパティの値を取得します. クラスに無い名前ではKeyNotFoundExceptionが発生します.
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        public object this[string propertyName] => properties[propertyName];
    }

    /// <summary>
    /// WMIの検索結果.
    /// </summary>
    public class ManagementObjectCollection : ReadOnlyCollection<ManagementBaseObject>, IDisposable
    {
        internal ManagementObjectCollection(IList<ManagementBaseObject> instances) : base(instances)
        {
        }

        /// <summary>
        /// 検索結果を破棄します. 結果はメモリ上にあるだけなので、解放するものはありません.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
