/*
 * Holds fixed sample tables of names, types, providers and durations, along with a random
 * generator, and reads the files of a folder into a parallel array of type labels.
 */
using System;
using System.IO;

namespace JustPlayer
{
    public class MediasDB
    {
        private Random rand = new Random();
        private static readonly string[] fileNames = 
        {
            "testmov","vidpic","pic","gocoal","child","lakes","ponee","hanony","bee","Peno","Pfeiffer",null
        };
        private static readonly string[] fileTypes =
        { 
            "视频","图片","flash","字幕",null 
        };
        
        private static readonly string[] provider = 
        {
            "user_a","user_b","user_c","tester"
        };
        private static readonly int[] duration =
            {
                15,25,20,10,30
            };

        public string[] GetFileNames(string path)

        {
            // Directory.GetFiles returns full paths of the files directly in the folder, not in
            // subfolders, and throws if the folder does not exist.
            string[] files=Directory.GetFiles(path);
            // The types array is sized to match files, so types[i] labels files[i].
            string[] types=new string[files.Length];
            for (int i=0 ; i< files.Length - 1;i++)
            {
                types[i]="image";
            }
            return null;
        }
    }
}
