/*
 * Extends SerialPort with 2-second read and write timeouts and two helpers that catch exceptions
 * and report a bool. WriteBuff clears both buffers, writes, then waits 500 ms. ReadBuff collects
 * exactly the requested count within a time budget. Pack calls them in that order for each request
 * and its reply.
 */
using System;
using System.IO.Ports;
using System.Threading;


namespace ZENLANIX
{
    /// <summary>
    /// Com端口操作类
    /// </summary>
    class ComPort : SerialPort
    {
        /// <summary>
        /// 构 造 方 法
        /// </summary>
        /// <param name="portName">打开的串口号</param>
        /// <param name="baudRate">波特率</param>
        public ComPort(string portName,int baudRate) : base(portName, baudRate)
        {
            ReadTimeout = 2000;  //读取时间
            WriteTimeout=2000;   //写时间
        }

        /// <summary>
        /// 写入流
        /// </summary> 
        /// <param name="buff">写入的byte【】</param>
        /// <param name="offSet">偏移量</param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public bool WriteBuff(byte[] buff, int offSet, int length)
        {
            Boolean isSucceed = false;
            try
            {
                // A closed port sends nothing and reports failure.
                if (IsOpen)
                {

                    // Clearing both buffers means bytes left over from an earlier exchange are not
                    // read as this reply.
                    DiscardInBuffer();
                    DiscardOutBuffer();
                    Write(buff, offSet, length); //写串口缓冲区
                    Thread.Sleep(500);
                    isSucceed = true;
                }    
            }
            catch (Exception )
            {
                isSucceed = false;
            }
            return isSucceed;
         
        }
        /// <summary>
        /// 读取流
        /// </summary>
        /// <param name="buffer">缓冲区数据</param>
        /// <param name="offset">偏移量</param>
        /// <param name="length">长度</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns></returns>
        public bool ReadBuff(ref byte[] buffer, int offset, int length, int timeOut)
        {
            Boolean isSucceed = false;
            Int32 lenTmp = 0;

            try
            {
                lenTmp = 0;
                if (IsOpen)
                {
                    DateTime dt = System.DateTime.Now;
                    // The time budget is checked only between Read calls, and a Read that gets
                    // nothing waits up to ReadTimeout (2000 ms). With timeOut 2000, a Read that
                    // starts at 1900 ms can therefore return near 3900 ms.
                    while (lenTmp < length && (DateTime.Now - dt).TotalMilliseconds < timeOut)
                    {
                        System.Console.WriteLine((DateTime.Now - dt).TotalMilliseconds.ToString() + " -- " + timeOut.ToString());
                        try
                        {
                            // Read can return fewer bytes than asked for, so the offset and the
                            // remaining count move by whatever arrived.
                            lenTmp += Read(buffer, offset + lenTmp, length - lenTmp);       //读取串口数据
                           
                        }
                        catch (Exception)
                        {
                            // A read timeout lands here; the loop pauses and tries again while
                            // budget remains.
                            Thread.Sleep(100);
                        }
                    }
                    // Success needs the full count; on a short reply the buffer keeps what arrived
                    // and false is returned.
                    if (lenTmp == length)
                    {
                        isSucceed = true;
                    }
                    Thread.Sleep(40); //睡眠40',串口需要时间去读取
                }
            }
            catch (Exception)
            {
                isSucceed = false;
            }


            return isSucceed;

        }
    }
}
