using System;
using System.Collections.Generic;
using System.Text;

namespace TcpTest.Model
{
    /// <summary>
    /// 探头
    /// </summary>
    public class TantouModel
    {
        public TantouModel()
        {
            this.Adxiaoyan = new double[4];
        }

        /// <summary>
        /// 探头ID
        /// </summary>
        public string TantouId { get; set; }
        /// <summary>
        /// 探头名称
        /// </summary>
        public string Tantouname { get; set; }
        /// <summary>
        /// 探头类型
        /// </summary>
        public string TantouType { get; set; }
        /// <summary>
        /// 用户别名
        /// </summary>
        public string ProbeUserName { get; set; }
        /// <summary>
        /// 温度
        /// </summary>
        public double Tem { get; set; }
        /// <summary>
        /// 湿度
        /// </summary>
        public double? Hum { get; set; }
        /// <summary>
        /// 温度校验值
        /// </summary>
        public double Temxiaoyan { get; set; }
        /// <summary>
        /// 湿度校验值
        /// </summary>
        public double HumCalib { get; set; }
        /// <summary>
        /// AD校验值
        /// </summary>
        public double[] Adxiaoyan { get; set; }
        /// <summary>
        /// 温度上限
        /// </summary>
        public double? AlarmValue { get; set; }
        /// <summary>
        /// 温度下限
        /// </summary>
        public double? DelayValue { get; set; }
        /// <summary>
        /// 湿度上限
        /// </summary>
        public double? HumiUpperlimit { get; set; }
        /// <summary>
        /// 湿度下限
        /// </summary>
        public double? HumiLowerlimit { get; set; }
        /// <summary>
        /// 最高温度
        /// </summary>
        public double Maxtem { get; set; }
        /// <summary>
        /// 最低温度
        /// </summary>
        public double Mintem { get; set; }
        /// <summary>
        /// 平均温度
        /// </summary>
        public double Avgtem { get; set; }
        /// <summary>
        /// 最高湿度
        /// </summary>
        public double Maxhum { get; set; }
        /// <summary>
        /// 最低湿度
        /// </summary>
        public double Minhum { get; set; }
        /// <summary>
        /// 平均湿度
        /// </summary>
        public double Avghum { get; set; }
        /// <summary>
        /// 平均次数
        /// </summary>
        public int Avgcount { get; set; }
        /// <summary>
        /// 统计是否已初始化
        /// </summary>
        public bool Isload { get; set; }
        /// <summary>
        /// 曲线行号
        /// </summary>
        public int Hang { get; set; }
        /// <summary>
        /// IO版本(A/B)
        /// </summary>
        public string Iobanbei { get; set; }
        /// <summary>
        /// IO状态
        /// </summary>
        public int Iostate { get; set; }
        /// <summary>
        /// SHT10温度错误次数
        /// </summary>
        public int Shetemperrornum { get; set; }
        /// <summary>
        /// SHT10湿度错误次数
        /// </summary>
        public int Shhumerrornum { get; set; }
    }
}
