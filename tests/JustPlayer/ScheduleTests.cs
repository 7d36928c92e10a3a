using System;
using System.IO;
using System.Xml.Linq;
using JustPlayer;
using Xunit;

namespace Tests.JustPlayer
{
    // The schedule model behind the schedule agent (App.sa); it touches no WPF type, so it runs under Mono.
    public class ScheduleTests
    {
        /// <summary>A schedule file as PlaySchedule saves it: one schedule element a day, listItems with H:M:S times.</summary>
        static string WriteSchedule(params XElement[] days)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            new XDocument(new XElement("playSchedule", days)).Save(path);
            return path;
        }

        static XElement Day(DateTime date, params string[] timesAndLists)
        {
            XElement day = new XElement("schedule", new XAttribute("startDate", date));
            for (int i = 0; i < timesAndLists.Length; i += 2)
            {
                day.Add(new XElement("listItem", new XAttribute("listName", timesAndLists[i + 1]), new XAttribute("startTime", timesAndLists[i])));
            }
            return day;
        }

        static string CurrentList(Schedule schedule)
        {
            return schedule.TimeNodeIndex < 0 ? null : schedule.daySchedule[schedule.TimeNodeIndex].Cmds[0].Target;
        }

        [Fact]
        public void PublishedScheduleGivesTheListWhoseStartTimeHasCome()
        {
            string path = WriteSchedule(
                Day(DateTime.Today.AddDays(-3), "0:0:0", "old"),
                Day(DateTime.Today, "23:59:59", "night", "0::", "morning"));
            Schedule schedule = Schedule.Load(path);
            int switches = 0;
            schedule.SwitchTimeNode += delegate { switches++; };

            schedule.Update();
            Assert.Equal("morning", CurrentList(schedule));
            Assert.Equal(2, schedule.daySchedule.Count);
            Assert.Equal(235959, schedule.daySchedule[1].Time);
            schedule.Update();
            Assert.Equal(1, switches);
            File.Delete(path);
        }

        [Fact]
        public void DayWithoutItsOwnScheduleTakesTheLatestEarlierOne()
        {
            string path = WriteSchedule(
                Day(DateTime.Today.AddDays(-5), "0:0:0", "older"),
                Day(DateTime.Today.AddDays(-2), "0:0:0", "earlier"),
                Day(DateTime.Today.AddDays(2), "0:0:0", "later"));
            Schedule schedule = Schedule.Load(path);
            schedule.Update();
            Assert.Equal("earlier", CurrentList(schedule));

            string futureOnly = WriteSchedule(Day(DateTime.Today.AddDays(1), "0:0:0", "later"));
            Schedule notYet = Schedule.Load(futureOnly);
            notYet.Update();
            Assert.Null(notYet.daySchedule);
            Assert.Equal(-1, notYet.TimeNodeIndex);
            File.Delete(path);
            File.Delete(futureOnly);
        }

        [Fact]
        public void FileToggledOnAfterEveryFileWasToggledOffIsTheOnlyOneUsed()
        {
            ScheduleCmd cmd = new ScheduleCmd("play", "morning");
            cmd.UpdateTarget("morning");
            cmd.UpdateTarget("evening");
            Assert.Equal(new[] { "evening" }, cmd.GetUsingFiles());
        }
    }
}
