/*
 * A collection filled with three fixed subtitle entries, observable so bound lists update when it
 * changes.
 */
using System.Collections.ObjectModel;

namespace JustPlayer {
	public class SubtitleItems:ObservableCollection<SubtitleItem> {
		public SubtitleItems() {


			this.Add(new SubtitleItem("subtitle1.png", 15, "anonimity", "LeftToRight", 20));
			this.Add(new SubtitleItem("subtitle2.png", 15, "ciggret", "LeftToRight", 20));
			this.Add(new SubtitleItem("subtitle3.png", 15, "phoenix", "LeftToRight", 20));
		}
	}
}
