namespace JustPlayer
{
    /// <summary>
    /// A schedule in the console's tree (scheduleTree.xml, subtitleScheduleTree.xml): its name, which also
    /// names its file under App.scheduleRootPath, and its type, Schedule or SubSchedule.
    /// </summary>
    public class TreeScheduleItem
    {
        public string ScheduleName { get; set; }
        public string ScheduleType { get; set; }
    }
}
