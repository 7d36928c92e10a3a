/*
 * A calendar of per-day schedules, each keyed by an integer year*10000+month*100+day so that
 * integer order matches calendar order. Update is meant to be called repeatedly: it reloads the
 * day's schedule when the date changes and raises SwitchTimeNode when the current time node index
 * changes. Days without their own entry fall back to the nearest earlier scheduled day. Load
 * builds a schedule from an XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Xml.Linq;

namespace JustPlayer {
	public class Schedule : List<CalendarScheduleItem> {
		/// <summary>
		/// -1 stands for no current time node.
		/// </summary>
		public int TimeNodeIndex = -1;
		public DayScedule daySchedule = null;
		/// <summary>
		/// Starts at 0 so the first Update always loads the day's schedule.
		/// </summary>
		int Today = 0;

		// 切换时间点
		public event System.EventHandler SwitchTimeNode;


		/// <summary>
		/// 切换时间节点时候触发事件
		/// </summary>
		public void Update() {
			DateTime now = DateTime.Now;
			int day = now.Year * 10000 + now.Month * 100 + now.Day;
			if (day != this.Today) {
				this.daySchedule = this.GetScheduleByDay(day);
				this.TimeNodeIndex = -1;
				this.Today = day;
			}

			// Because the index was reset to -1 on a new day, the event fires on a day change only
			// when the new day's index is not -1.
			int timeNodeIndex = daySchedule == null ? -1 : daySchedule.GetCurrentTimeNodeIndex();

			if (timeNodeIndex != this.TimeNodeIndex) {
				this.TimeNodeIndex = timeNodeIndex;
				if (SwitchTimeNode != null) {
					SwitchTimeNode(this, null);
				}
			}
		}

		// 以某天为key建立双层索引。一个是作为calendarscheduleitem储存的list，day只是输出属性。
		//一个是以day为索引
		private SortedList<int, DayScedule> BuildDaySceduleList() {
			SortedList<int, DayScedule> dsl = new SortedList<int, DayScedule>(); ;
			foreach (CalendarScheduleItem cItem in this) {
				// SortedList.Add throws if two items share a date; Update(int, DayScedule) keeps
				// dates unique by replacing.
				dsl.Add(cItem.Date, cItem.DayScedule);
			}
			return dsl;
		}

		//按年月日顺序储存,如果日期不在任务日程中，取最近前的一天的日程较长使用
		private DayScedule GetScheduleByDay(int day) {
			// Rebuilt on each call; Update calls this only when the date changes.
			SortedList<int, DayScedule> sdl = this.BuildDaySceduleList();
			if (sdl.Count == 0)
				return null;
			else if (sdl.ContainsKey(day))
				return sdl[day];
			else if (day < sdl.Keys[0])
				return null;
			else if (day > sdl.Keys[sdl.Count - 1])
				return sdl.Values[sdl.Count-1];
			else {
				// Finds the two keys around the day, e.g. keys 100, 200, 300 and day 250 stop at
				// i=1 and return the schedule stored under 200.
				for (int i = 0; i < sdl.Count; i++) {
					if (sdl.Keys[i] < day && sdl.Keys[i + 1] > day) {
						return sdl.Values[i];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Reads a schedule file as PlaySchedule saves it (playSchedule/schedule with startDate, its
		/// listItem elements with listName and startTime as H:M:S): one day per startDate, one play
		/// command per start time.
		/// </summary>
		public static Schedule Load(string path) {
			Schedule schedule = new Schedule();
			foreach (XElement day in XDocument.Load(path).Element("playSchedule").Elements("schedule")) {
				DateTime date = (DateTime)day.Attribute("startDate");
				DayScedule daySchedule = new DayScedule();
				foreach (XElement item in day.Elements("listItem")) {
					// A time box left empty gives an empty part ("8::"), read as 0.
					int[] time = new int[3];
					string[] parts = item.Attribute("startTime").Value.Split(':');
					// Missing or unparsable parts stay 0, so "8:30" reads as 8:30:00.
					for (int i = 0; i < 3 && i < parts.Length; i++) int.TryParse(parts[i], out time[i]);
					TimeNode timeNode = new TimeNode(time[0], time[1], time[2]);
					timeNode.Cmds.Add(new ScheduleCmd("play", item.Attribute("listName").Value));
					daySchedule.Update(timeNode);
				}
				// A repeated startDate replaces the earlier day instead of adding a second one.
				schedule.Update(date.Year * 10000 + date.Month * 100 + date.Day, daySchedule);
			}
			return schedule;
		}

		/// <summary>
		/// 生成范例
		/// </summary>
		public void MkSample() {


			// Replaces all content with a single day holding two time nodes; the second play
			// argument joins several list names with colons.
			this.Clear();
			CalendarScheduleItem cItem = new CalendarScheduleItem(2009, 11, 20);

			TimeNode timeNode = new TimeNode(6, 0, 0);
			timeNode.Cmds.Add(new ScheduleCmd("play", "list1"));
			cItem.DayScedule.Add(timeNode);

			timeNode = new TimeNode(7, 0, 0);
			timeNode.Cmds.Add(new ScheduleCmd("play", "list2:list3:list4"));
			cItem.DayScedule.Add(timeNode);

			this.Add(cItem);
		}

		/// <summary>
		/// 得到订制日程
		/// </summary>
		/// <param name="day">如果这一天不存在，就返回null</param>
		/// <returns></returns>
		public DayScedule GetDaySchedule(int year, int month, int day) {
			// Exact match only, with no fallback to an earlier day.
			int date = year * 10000 + month * 100 + day;
			foreach (CalendarScheduleItem sItem in this) {
				if (sItem.Date == date) return sItem.DayScedule;
			}
			return null;
		}

		public CalendarScheduleItem GetScheduleItem(int date) {
			foreach (CalendarScheduleItem sItem in this) {
				if (sItem.Date == date) return sItem;
			}
			return null;
		}

		public void Update(int date, DayScedule dayScedule) {
			// Replaces the schedule of an existing date, otherwise appends a new item.
			CalendarScheduleItem csi = this.GetScheduleItem(date);
			if (csi != null) {
				csi.DayScedule = dayScedule;
			} else {
				this.Add(new CalendarScheduleItem(date, dayScedule));
			}
		}



		/// <summary>
		/// 生成命令文件时用到，这是所有日程表中用到的文件集合
		/// </summary>
		/// <returns></returns>
		public List<string> GetUsingFiles() {
			List<string> reFiles = new List<string>();

			foreach (CalendarScheduleItem cItem in this) {
				reFiles.AddRange(cItem.DayScedule.GetUsingFiles());
			}
			// Distinct keeps the first occurrence of each file in encounter order.
			return reFiles.Distinct().ToList(); // 去除重复的内容，固定格式，不用看
		}


	}
}
