/*
 * Beeps at 1000 Hz for one second, then sleeps one second, in a loop that never returns.
 */
using System;
using System.Threading;
namespace TalveVel
{
    public class ThreadWarn
    {
        public static void DoWork()//此处内容为想要线程完成的内容  
        {
            while (true)
            {
                Console.Beep(1000, 1000);
                Thread.Sleep(1000);
            }
        }
    }  
}
