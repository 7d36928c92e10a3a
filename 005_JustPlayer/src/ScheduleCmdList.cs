using System.Collections.Generic;

namespace JustPlayer
{
    /// <summary>The commands of one time node.</summary>
    public class ScheduleCmdList : List<ScheduleCmd>
    {
        /// <summary>The files the commands play, in command order.</summary>
        public List<string> GetUsingFiles()
        {
            List<string> files = new List<string>();
            foreach (ScheduleCmd cmd in this)
            {
                files.AddRange(cmd.GetUsingFiles());
            }
            return files;
        }
    }
}
