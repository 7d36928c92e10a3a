using System;
using System.Windows.Forms;
using ZENLANIX;
using System.Threading;

namespace RenreVo
{
    /// <summary>
    /// 获取温湿度仪数据。
    /// </summary>
    internal class ToProc
    {
        public BaseConfig m_Config = null;
        /// <summary>
        /// 数据回调事件
        /// </summary>
        public event EventHandler<RenreVoEvent> RecvDataHandler = null;
        /// <summary>
        /// 读取数据频率
        /// </summary>
        public int Frequency = 20000; 
        /// <summary>
        /// Stays null while the port cannot be opened; Proc then tries to open it again on each
        /// cycle.
        /// </summary>
        Pack pack;//数据包
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            try
            {
                // Errors opening the port are swallowed, so Run still starts polling.
                pack = new Pack(m_Config.mc.Port);  //连接监控程序当前配置串口参数
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 开始运行获取数据。
        /// </summary>
        public void Run()
        {
            Init();
            // A background thread, so it does not keep the host process alive on exit.
            Thread task = new Thread(new ThreadStart(Proc));
            task.IsBackground = true;

            task.Start();
        }
        /// <summary>
        /// 获取数据现场
        /// </summary>
        private void Proc()
        {
            Boolean isConnect = false;
          while (true)
            {
                try
                {
                    // Connect is retried on every cycle until it succeeds; after that only data
                    // requests are sent.
                    if (!isConnect)
                    {
                        if (null == pack)
                        {
                            Init();   // the port was absent or in use so far
                        }
                        isConnect = Connect();//第一次获取数据，先请求连接
                    }
                    if (isConnect)
                    {
                        StartCollData();  //发送获取数据命令
                    }
                }
                catch (Exception)
                {
                    Log.Write(DateTime.Now.ToString() + "----Proc is error");       //写日志
                }

                // The sleep comes after every cycle, error or not, so readings come no faster than
                // Frequency.
                Thread.Sleep(Frequency);   //当前频率
            }
        }
        /// <summary>
        /// 发送连接温湿度度仪命令
        /// </summary>
        /// <returns></returns>
        private Boolean Connect()
        {
            Boolean isSucceed = false;

            isSucceed = pack.SendPack((byte)ToCmd.Connect);
            // The reply body is 3 bytes; byte 15 is the first of them, after the 4-byte head,
            // 10-byte key and 1-byte message id.
            isSucceed &= pack.ReadPack(3); //接收返回

            //测试连接
            isSucceed &= (1 == pack.ReadBytes[15] ? true : false);
           

            return isSucceed;
        }
        /// <summary>
        /// 发送读取数据请求命令
        /// </summary>
        /// <returns></returns>
        bool StartCollData()
        {
            bool isSucceed = false;

            isSucceed = pack.SendPack((byte)ToCmd.CollectingData );    //发送读取命令
            // The data reply has a 9-byte body starting at offset 15.
            isSucceed = pack.ReadPack(9);//读取返回数据


            // Temperature is read as 4 bytes at offset 16 and humidity as 2 bytes at offset 20,
            // little-endian on Windows, in tenths: 235 becomes 23.5.
            int offset = 16;
            Int32 CH1 = 0;
            Int16 CH2 = 0;

            CH1 = BitConverter.ToInt32(pack.ReadBytes, offset);   //获取温度值
            pack.CH1 = CH1 / 10d;

            offset += 4;
            CH2 = BitConverter.ToInt16(pack.ReadBytes, offset);   //获取湿度值  
            pack.CH2 = CH2 / 10d;

            // The values are passed on only when the read and CRC check succeeded.
            if (isSucceed && null != RecvDataHandler)   //信息反馈
            {
                RenreVoEvent e = new RenreVoEvent(pack.CH1.ToString("F01"),pack.CH2.ToString("F01"));
                RecvDataHandler (this,e);
                
            }
            if (!isSucceed)
            {
                // Shows a modal box on the polling thread, which blocks polling until it is
                // closed.
                MessageBox.Show("StartCollData is error!");
            }
            

            return isSucceed;
        }

    

   


    }
}
