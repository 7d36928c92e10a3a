/*
 * A collection filled with four fixed media entries, observable so bound lists update when it
 * changes.
 */
using System.Collections.ObjectModel;

namespace JustPlayer {
	public class MediaItems :ObservableCollection<MediaItem> {
		public MediaItems() {
			this.Add(new MediaItem("movie.wmv", 15, "anonimity", "movie"));
			this.Add(new MediaItem("image.jpg", 5, "ciggret", "Picture"));
			this.Add(new MediaItem("glat.avi", 15, "phoenix", "movie"));
			this.Add(new MediaItem("glt.avi", 15, "anybody", "picture"));

		}
	}
}
