using System;
using System.Collections.Generic;
using System.Text;

namespace TcpTest.Model
{
    /// <summary>
    /// 设备(1W340)
    /// </summary>
    public class DeviceModel
    {
        public DeviceModel(string ip, int port)
        {
            this.Ip = ip;
            this.Duankong = port;
            this.Tantoulist = new List<TantouModel>();
        }

        public DeviceModel(string ip, int port, string version)
            : this(ip, port)
        {
            //版本号(搜索时尚未读取,不保存)
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string Ip { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int Duankong { get; set; }
        /// <summary>
        /// 设备名称(用户别名)
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// MAC地址
        /// </summary>
        public string MAC { get; set; }
        /// <summary>
        /// 设备类型(A-E)
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 探头集合
        /// </summary>
        public List<TantouModel> Tantoulist { get; set; }
        /// <summary>
        /// 配置信息
        /// </summary>
        public string EditionInfo { get; set; }
        /// <summary>
        /// 主机地址
        /// </summary>
        public string HostAddress { get; set; }
        /// <summary>
        /// 网关
        /// </summary>
        public string Wangguan { get; set; }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Netmask { get; set; }
        /// <summary>
        /// LCD显示
        /// </summary>
        public int Show { get; set; }
        /// <summary>
        /// LCD背光
        /// </summary>
        public int BackLight { get; set; }
        /// <summary>
        /// LCD单位
        /// </summary>
        public int Units { get; set; }
        /// <summary>
        /// 输入状态
        /// </summary>
        public int InPutStatus { get; set; }
        /// <summary>
        /// 继电器状态
        /// </summary>
        public int InRelayStatus { get; set; }
        /// <summary>
        /// IO探头数量
        /// </summary>
        public int IoCount { get; set; }
        /// <summary>
        /// B探头数量
        /// </summary>
        public int BCount { get; set; }
        /// <summary>
        /// AD探头数量
        /// </summary>
        public int AdCount { get; set; }
        /// <summary>
        /// SHT10探头数量
        /// </summary>
        public int Sht10Count { get; set; }
        /// <summary>
        /// Max6675探头数量
        /// </summary>
        public int Max6675Count { get; set; }
        /// <summary>
        /// RF探头数量
        /// </summary>
        public int RFCount { get; set; }
        /// <summary>
        /// 继电器迟滞温度
        /// </summary>
        public double? Chizhitem { get; set; }
        /// <summary>
        /// 继电器报警温度
        /// </summary>
        public double? Paojintem { get; set; }
        /// <summary>
        /// 控制探头
        /// </summary>
        public int? Kongzhitantou { get; set; }
        /// <summary>
        /// 是否已提示
        /// </summary>
        public bool Ismsg { get; set; }
        /// <summary>
        /// 文件数
        /// </summary>
        public int FileCount { get; set; }
        /// <summary>
        /// 日志行号
        /// </summary>
        public int Logid { get; set; }
        /// <summary>
        /// 曲线点数
        /// </summary>
        public int Curid { get; set; }
        /// <summary>
        /// 曲线最大温度
        /// </summary>
        public double Maxtem { get; set; }
        /// <summary>
        /// 曲线最小温度
        /// </summary>
        public double Mintem { get; set; }
        /// <summary>
        /// CSV表头是否已写
        /// </summary>
        public bool Isloadwrite { get; set; }
    }
}
