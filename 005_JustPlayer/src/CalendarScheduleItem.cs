/*
 * Models a calendar of scheduled commands that XmlSerializer can persist: each
 * CalendarScheduleItem packs a date as YYYYMMDD and owns a DayScedule, an observable list of
 * TimeNodes packed as HHMMSS, each holding a list of ScheduleCmds. Update keeps a day's nodes in
 * ascending time order by rebuilding the list through a sorted list. The current-node lookups rely
 * on that order to find the last node whose time has passed. File collection goes from the day to
 * each node's Cmds, and ScheduleCmd.GetUsingFiles yields names only for "play" commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using JElements;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows.Controls.Primitives;

namespace JustPlayer
{
    public class CalendarScheduleItem
    {
        /// <summary>
        /// Packed as year*10000 + month*100 + day, so Year, Month and Day recover the parts by
        /// integer division and remainder.
        /// </summary>
        [XmlAttribute("Date")]
        public int Date;
        [XmlIgnore]
        public int Year
        {
            get { return Date / 10000; }
        }
        [XmlIgnore]
        public int Month
        {
            get { return Date / 100 % 100; }
        }
        [XmlIgnore]
        public int Day
        {
            get { return Date % 100; }
        }

        /// <summary>
        /// Starts empty for a new item; the two-argument constructor replaces it with the caller's
        /// instance.
        /// </summary>
        public DayScedule DayScedule = new DayScedule();
        public CalendarScheduleItem()
        { }
        public CalendarScheduleItem(int year, int month, int day)
        {
            Date = year * 10000 + month * 100 + day;
        }

        public CalendarScheduleItem(int date, DayScedule daySchedule)
        {
            this.Date = date;
            this.DayScedule = daySchedule;
        }

    }

    public class DayScedule : ObservableCollection<TimeNode>
    {

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var timeNode in this)
            {
                sb.Append(timeNode.ToString());
                sb.Append("\n");
            }
            return sb.ToString();
        }
        /// <summary>
        /// SortedList.Add throws ArgumentException if two nodes in this day share the same Time.
        /// </summary>
        private SortedList<int, TimeNode> BuildTimeNodeList()
        {
            SortedList<int, TimeNode> ret = new SortedList<int, TimeNode>();
            foreach (var timeNode in this)
            {
                ret.Add(timeNode.Time, timeNode);
            }
            return ret;
        }

        /// <summary>
        /// Clearing and re-adding raises collection-change notifications, and Values come back in
        /// ascending key order, so the day ends up sorted by time.
        /// </summary>
        private void RebuildFromBuildTimeNodeList(SortedList<int, TimeNode> timeNodes)
        {
            this.Clear();
            foreach (var timeNode in timeNodes.Values)
            {
                Add(timeNode);
            }
        }

        /// <summary>
        /// A node whose Time already exists replaces the old one; otherwise it is inserted. For
        /// example, with nodes at 80000 and 120000, updating with 100000 gives the order 80000,
        /// 100000, 120000.
        /// </summary>
        public void Update(TimeNode timeNode)
        {
            SortedList<int, TimeNode> timeNodeList = BuildTimeNodeList();
            if (timeNodeList.ContainsKey(timeNode.Time))
            {
                timeNodeList[timeNode.Time] = timeNode;
            }
            else
            {
                timeNodeList.Add(timeNode.Time,timeNode);
            }

            RebuildFromBuildTimeNodeList(timeNodeList);
        }

        /// <summary>
        /// Returns the index of the last node whose time is at or before now. It returns -1 when
        /// the day is empty or now is earlier than the first node. With nodes at 80000 and 120000,
        /// 10:30:00 (103000) gives 0 and 13:00:00 gives 1. The result is correct only while the
        /// list is in ascending order, as Update leaves it.
        /// </summary>
        public int GetCurrentTimeNodeIndex()
        {
            if (Count == 0) return -1;

            DateTime now = DateTime.Now;

            // Packs the clock time the same way as TimeNode.Time, so the two compare as plain
            // integers.
            int nowTime = now.Hour * 10000 + now.Minute * 100 + now.Second;

            if (nowTime < this[0].Time) return -1;

            for (int i = 0; i < Count-1; i++)
            {
                if (this[i].Time <= nowTime && this[i + 1].Time > nowTime) return i;
            }
            // Now is at or past the last node's time, so the last node is still in effect.
            return Count - 1;
        }

        /// <summary>
        /// Does the same search as GetCurrentTimeNodeIndex but returns the node itself, with null
        /// in place of -1.
        /// </summary>
        public TimeNode GetCurrentTimeNode()
        {
            if (Count == 0) return null;

            DateTime now = DateTime.Now;

            int nowTime = now.Hour * 10000 + now.Minute * 100 + now.Second;

            if (nowTime < this[0].Time) return null;

            for (int i = 0; i < Count - 1; i++)
            {
                if (this[i].Time <= nowTime && this[i + 1].Time > nowTime) return this[i];
            }
            return this[Count-1];

        }

        public List<string> GetUsingFiles()
        {
            List<string> files = new List<string>();

            foreach (var timeNode in this)
            {
                // Names from every node are concatenated, and duplicates are kept.
                files.AddRange(timeNode.Cmds.GetUsingFiles());
            }

            return files;
        }

    }


    public class TimeNode:IComparable
    {
        [XmlAttribute("Time")]
        public int Time;
        public ScheduleCmdList Cmds = new ScheduleCmdList();

        public TimeNode()
        { }

        public TimeNode(int time)
        {
            this.Time = time;
        }

        public TimeNode(int hour, int minute, int second)
        {
            this.Time = hour*10000 + minute*100 + second;
        }
        [XmlIgnore]
        public int Hour
        {
            get { return Time / 10000; }
        }

        [XmlIgnore]
        public int Minute
        {
            get { return Time / 100 % 100; }
        }
        [XmlIgnore]
        public int Second
        {
            get { return Time % 100; }
        }

        /// <summary>
        /// A start time as the schedule views keep it, "H:M:S" (e.g. "8:5:0"), packed as HHMMSS so
        /// that times order as numbers; a part left empty counts as 0.
        /// </summary>
        public static int ParseTime(string text)
        {
            int[] time = new int[3];
            string[] parts = text.Split(':');
            for (int i = 0; i < 3 && i < parts.Length; i++) int.TryParse(parts[i], out time[i]);
            return new TimeNode(time[0], time[1], time[2]).Time;
        }

        public override string ToString()
        {
            string ret = Hour.ToString("D2") + ":" + Minute.ToString("D2");
            // Each command is followed by a space, so one target does not run into the next command.
            ret += " ";
            foreach (var cmd in Cmds)
            {
                ret = ret + cmd.Cmd + " " + cmd.Target + " ";
            }
            return ret.TrimEnd();
        }

        /// <summary>
        /// The sign of the difference of the packed times orders nodes: 80000 against 120000 gives
        /// -40000, so the earlier node sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            TimeNode b = obj as TimeNode;
            return Time - b.Time;
        }
    }

    public class ScheduleCmd
    {
        [XmlAttribute("CmdName")]
        public string Cmd;
        [XmlAttribute("Target")]
        public string Target;

        public ScheduleCmd()
        {

        }
        public ScheduleCmd(string Cmd,string Target)
        {
            this.Cmd = Cmd;
            this.Target = Target;
        }

        /// <summary>
        /// For "play", the whole Target is lowercased and split on ':', so "A.mp4:b.mp4" yields
        /// "a.mp4" and "b.mp4"; any other command yields an empty array.
        /// </summary>
        public string[] GetUsingFiles()
        {
            if (Cmd == "play")
            {
                string tgt = Target.ToLower();
                if (tgt.Contains(':'))
                {
                    string[] files = tgt.Split(':');
                    return files;
                }
                else
                {
                    return new string[] { tgt };
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Toggles one file in the colon-separated Target: it is removed if present, otherwise
        /// appended. Matching here is case-sensitive. An empty Target holds no file.
        /// </summary>
        public void UpdateTarget(string target)
        {
            List<string> targets = new List<string>();
            // A Target without ':' but non-empty is a single file.
            if (Target.Contains(':'))
            {
                targets = Target.Split(':').ToList();
            }
            else if (Target != "")
            {
                targets = new List<string> { Target };
            }

            if (targets.Contains(target))
            {
                // List.Remove drops only the first occurrence if the name appears more than once.
                targets.Remove(target);
            }
            else
            {
                targets.Add(target);
            }

            // Rejoins the list with ':' separators: "a:b" toggled with "c" becomes "a:b:c",
            // toggled with "a" becomes "b", and removing the only file leaves "".
            Target = "";

            foreach (var t in targets)
            {
                Target = Target + t + ":";
            }
            if (Target != "") Target = Target.Substring(0, Target.Length-1);
        }
    }

}
