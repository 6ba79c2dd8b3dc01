using MitaBex.Reflection;
using System;
using System.Management;
using System.Reflection;

namespace MitaBex.Environment
{
    /// <summary>
    /// WMIクラスと同じ名前のプロパティを保持するディクショナリ.
    /// </summary>
    public class WMIDictionaryBase
    {
        /// <summary>
        /// 渡された情報をインスタンスに設定します.
        /// </summary>
        /// <param name="instances">WMIの検索結果</param>
        protected void CreateProperties(ManagementObjectCollection instances)
        {
            // A failure of the query is swallowed and every property keeps its default; a missing
            // WMI property or a type mismatch in SetValue leaves only that property unset.
            try
            {
                // Every returned instance is applied in turn, so with several results the last one
                // wins; with no results nothing is set.
                foreach (var instance in instances)
                {
                    // バインドフラグを設定
                    var bindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty;

                    // 自分自身のクラスに定義されているプロパティを
                    foreach (var property in GetType().GetProperties(bindingFlags))
                    {
                        try
                        {
                            // 辞書に定義されている情報に応じて設定
                            var value = instance[property.Name];
                            // The WMI value is boxed with its own CIM type, so it must match the
                            // property's declared type exactly for SetValue to succeed.
                            if (value != null)
                            {
                                property.SetValue(this, value);
                            }
                            else
                            {
                                // An empty string only fits string properties; bool or numeric
                                // properties get their default value.
                                property.SetValue(this, property.PropertyType == typeof(string) ? "" : null);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// オブジェクトの情報を返却します.
        /// </summary>
        /// <param name="target">情報化する対象.</param>
        /// <returns>オブジェクトの情報</returns>
        public string ToInfomation(InfomationTarget target = InfomationTarget.Infomation)
        {
            // Overridden in effect by the parameterless ToInfomation in derived classes when
            // called with no argument, since overload resolution prefers the method without
            // optional parameters.
            return Infomation.ToInfomation(this, target);
        }
    }

    /// <summary>
    /// コンピュータシステムの情報を取得します.
    /// </summary>
    public class ComputerSystemInfo : WMIDictionaryBase
    {
        /// <summary>
        /// サーバーが、電源切断後にリブートが必要かどうかを示すブール値.
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public bool AutomaticResetCapability { get; protected set; }

        /// <summary>
        /// システムの起動方法を示します.
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string BootupState { get; protected set; }

        /// <summary>
        /// オブジェクトの短い説明.
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string Caption { get; protected set; }

        /// <summary>
        /// 現在のタイム ゾーン、ローカル標準時オフセット UTC からを分単位で格納します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public short CurrentTimeZone { get; protected set; }

        /// <summary>
        /// 使用中のパブリック ネットワーク上のコンピューターのホスト名を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string DNSHostName { get; protected set; }

        /// <summary>
        /// 現在所属しているドメインまたはワークグループの名前を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string Domain { get; protected set; }

        /// <summary>
        /// ドメインでのコンピュータの役割を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public ushort DomainRole { get; protected set; }

        /// <summary>
        /// ハイパーバイザが存在する場合は TRUE です。それ以外の場合は FALSE です。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public bool HypervisorPresent { get; protected set; }

        /// <summary>
        /// コンピュータの製造元の名前を示します.
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string Manufacturer { get; protected set; }

        /// <summary>
        /// コンピュータ システムを準備する製造者によって定義される製品名を示します.
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string Model { get; protected set; }

        /// <summary>
        /// コンピュータの名前を示します.
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string Name { get; protected set; }

        /// <summary>
        /// 論理プロセッサの数を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public uint NumberOfLogicalProcessors { get; protected set; }

        /// <summary>
        /// オペレーティング システムが認識されているプロセッサ (個別の、物理的なプロセッサ) の数を示します
        /// 。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public uint NumberOfProcessors { get; protected set; }

        /// <summary>
        /// コンピュータがワークグループまたはドメインの一部であるかどうかを示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public bool PartOfDomain { get; protected set; }

        /// <summary>
        /// コンピュータの種類を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public ushort PCSystemType { get; protected set; }

        /// <summary>
        /// コンピュータの種類 (拡張) を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public ushort PCSystemTypeEx { get; protected set; }

        /// <summary>
        /// 製造元によって製品識別用に割り当てられる番号を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string SystemSKUNumber { get; protected set; }

        /// <summary>
        /// コンピュータのシステムの種類を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string SystemType { get; protected set; }

        /// <summary>
        /// 物理メモリの総容量を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public ulong TotalPhysicalMemory { get; protected set; }

        /// <summary>
        /// 現在ログインしているユーザーの名前を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string UserName { get; protected set; }

        /// <summary>
        /// 電源の復帰の種類を指定します。例: リモート ウェイクアップ。
        /// </summary>
        public ushort WakeUpType { get; protected set; }

        /// <summary>
        /// コンピュータが所属するワークグループ名を示します。
        /// </summary>
        [MitaBex.Reflection.DefaultInfo(InfomationTarget.Infomation)]
        public string Workgroup { get; protected set; }

        /// <summary>
        /// システム情報の取得を行います.
        /// </summary>
        public ComputerSystemInfo()
        {
            // The query runs synchronously in the constructor, so building this object blocks on
            // WMI and the property names below must match Win32_ComputerSystem names exactly.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem"))
            using (var instances = searcher.Get())
            {
                // Every public property of the concrete type is filled by name, including WakeUpType,
                // which lacks the DefaultInfo attribute but is still read here.
                CreateProperties(instances);
            }
        }

        /// <summary>
        /// オブジェクトの情報を返却します.
        /// </summary>
        /// <returns>オブジェクトの情報</returns>
        public string ToInfomation()
        {
            // Hides the base optional-parameter overload for calls without arguments; passing a
            // target explicitly still reaches the base method.
            return Infomation.ToInfomation(this, InfomationTarget.Infomation);
        }
    }
}
