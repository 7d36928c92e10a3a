/*
 * Polls a device over a serial link on a background thread and publishes its two channel readings.
 * Set m_Config before calling Run: Run creates a Pack for the configured port, asking the user for
 * another port on failure, then starts the loop. Each cycle retries Connect until it first
 * succeeds, then requests data, decodes both channels and raises RecvDataHandler. Every cycle ends
 * with a pause of Frequency milliseconds.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Runtime.CompilerServices;

namespace RenreVo
{
    internal class ToProc
    {

        public BaseConfig m_Config = null;
        /// <summary>
        /// The Synchronized accessors lock this instance, so add and remove calls are serialised
        /// with each other.
        /// </summary>
        private EventHandler<InfoEvent> recvDataHandler = null;

        public event EventHandler<InfoEvent> RecvDataHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                recvDataHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                recvDataHandler -= value;
            }
        }

        private Pack pack;
        /// <summary>
        /// Pause between cycles in milliseconds, applied after failed cycles too; 20000 gives
        /// roughly one reading every 20 seconds plus exchange time.
        /// </summary>
        public int Frequency = 20000;//Default

        /// <summary>
        /// Any exception from Pack is treated as a port conflict. The user picks a new port and
        /// Init calls itself again with it; Cancel exits the application.
        /// </summary>
        private void Init()
        {
            try
            {
                pack = new Pack(m_Config.mc.Port);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Serial conflict,please select another serial port!");
                ComConfigDlg dlg = new ComConfigDlg();
                System.Windows.Forms.DialogResult result = dlg.ShowDialog();
                if (System.Windows.Forms.DialogResult.OK == result)
                {
                    // With a null m_Config the chosen port is dropped and Init does not retry.
                    if (null != this.m_Config)
                    {
                        this.m_Config.mc.Port = dlg.Port;
                        Init();
                    }
                }
                else
                {
                    Application.Exit();
                }
            }
        }

        public void Run()
        {
            Init();

            Thread task = new Thread(new ThreadStart(Proc));
            // A background thread does not keep the process alive once the forms close.
            task.IsBackground = true;
            task.Start();
        }

        private void Proc()
        {
            bool b_conn = false;
            while (true)
            {
                try
                {
                    // b_conn is never reset, so Connect runs only until its first success.
                    if (!b_conn)
                    {
                        b_conn = Connect();
                    }

                    if (b_conn)
                    {
        

                        StartCollData();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and the loop carries on after the normal sleep.
                    ZENLANIX.Log.Write(DateTime.Now.ToString() + "----Proc is error");
                }

                Thread.Sleep(Frequency);
            }
 
        }

        private bool Connect()
        {
            bool b_ret = false;

            b_ret = pack.SendPack((byte)ToCmd.Connect);//Send Connect Command
            b_ret &= pack.ReadPack(3);

            // Success needs the send, a whole reply with a good CRC, and 1 in byte 15 of the reply.
            b_ret &= pack.ReadBytes[15] == 1 ? true : false;

            return b_ret;
        }

        private bool StartCollData()
        {
            bool b_ret = false;

            b_ret = pack.SendPack((byte)ToCmd.CollectingData);//Send Collected Data Command
            b_ret = pack.ReadPack(9);//Read Collected Data

            // Channel 1 is an Int32 at offset 16 and channel 2 an Int16 at offset 20, both in the
            // machine's byte order.
            int pCurRcvBytePos = 16;

            //读取变量值

            //Channel1
            Int32 intTemp = BitConverter.ToInt32(pack.ReadBytes, pCurRcvBytePos);//用这种显示方式，为兼容采集板上4-20mA，0-5V的原值显示
            // Values are in tenths: a raw 253 becomes 25.3.
            pack.CH1 = intTemp / 10.0;
            pCurRcvBytePos +=4;

            //Chanel2
            Int16 shortTemp = BitConverter.ToInt16(pack.ReadBytes, pCurRcvBytePos);//用这种显示方式，为兼容采集板上4-20mA，0-5V的原值显示
            pack.CH2 = shortTemp / 10.0;
           

            // Listeners are told only of a reading whose exchange succeeded.
            if (b_ret && null != recvDataHandler)
            {
                // "F01" gives one decimal place, so 25 becomes "25.0".
                InfoEvent e = new InfoEvent(pack.CH1.ToString("F01"), pack.CH2.ToString("F01"));
                recvDataHandler(this, e);
            }

            if (!b_ret)
            {
                // MessageBox.Show is modal, so polling stops until the message is dismissed.
                System.Windows.Forms.MessageBox.Show("StartCollData is error!");
            }

            return b_ret;
        }
    }
}
