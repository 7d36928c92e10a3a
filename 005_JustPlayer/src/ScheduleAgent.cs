using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Xml.Linq;
using JElements;

namespace JustPlayer
{
    /// <summary>
    /// The schedule agent (App.sa): the program's own thread that plays the published schedule. Once a
    /// second it reads PlayerConfig.xml; while windowMain names a schedule file (scheduleName) and no single
    /// list (currentList is empty), it opens in the play window the schedule's list whose start time has
    /// come. Publishing a single list suspends it, publishing a schedule resumes it.
    /// </summary>
    public class ScheduleAgent
    {
        /// <summary>The list the agent last started; cleared when a single list is published.</summary>
        public string currentListName = "";
        readonly string configPath;
        readonly ManualResetEvent running = new ManualResetEvent(true);
        Thread thread;
        Schedule schedule;
        string schedulePath;
        DateTime scheduleTime;

        public ScheduleAgent(string configPath)
        {
            this.configPath = configPath;
        }

        public void Start()
        {
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Suspend()
        {
            running.Reset();
        }

        public void Resume()
        {
            running.Set();
        }

        /// <summary>True while the agent is suspended.</summary>
        public bool ThreadState()
        {
            return !running.WaitOne(0);
        }

        void Run()
        {
            while (true)
            {
                running.WaitOne();
                // A config or schedule caught while it is being rewritten is read again a second later.
                try { Tick(); }
                catch (Exception) { }
                Thread.Sleep(1000);
            }
        }

        void Tick()
        {
            string listName = ScheduledList();
            if (listName == null || listName == currentListName) return;
            currentListName = listName;
            string listPath = App.publishPlaylistPath + "\\" + listName + ".xml";
            Application.Current.Dispatcher.Invoke(new Action(delegate
            {
                PlayListElement player = App.playWindow.playElement;
                player.MediaPath = App.publishMediasPath;
                player.LogPath = App.publishLogsPath;
                player.saveLog = true;
                if (File.Exists(listPath))
                {
                    player.Open(listPath);
                    player.Play();
                }
            }));
        }

        /// <summary>The name of the list the published schedule plays now, or null when it plays none.</summary>
        string ScheduledList()
        {
            if (!File.Exists(configPath)) return null;
            XElement main = XDocument.Load(configPath).Element("playerWindow").Element("windowMain");
            string path = (string)main.Attribute("scheduleName");
            if ((string)main.Attribute("currentList") != "" || string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            // A schedule published again under the same name is read anew.
            if (path != schedulePath || File.GetLastWriteTime(path) != scheduleTime)
            {
                schedule = Schedule.Load(path);
                schedulePath = path;
                scheduleTime = File.GetLastWriteTime(path);
            }
            schedule.Update();
            if (schedule.TimeNodeIndex < 0) return null;
            return schedule.daySchedule[schedule.TimeNodeIndex].Cmds[0].Target;
        }
    }
}
