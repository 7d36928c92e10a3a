/*
 * Plain data holder for one subtitle entry, storing file name, duration, provider, effect and
 * speed in fields exposed through pass-through properties without validation or change
 * notification.
 */
namespace JustPlayer
{
    public class SubtitleItem
    {
        private string fileName;
        private int duration;
        private string provider;
        private string effect;
        private int speed;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public string Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        public string Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        public int Speed
        {
            get { return speed; }
            set { speed = value; }
        }


        /// <summary>
        /// Leaves the three string properties null and Duration and Speed zero until they are set.
        /// </summary>
        public SubtitleItem()
        { }

        /// <summary>
        /// Assigns every argument through its property setter, in the same order as the parameters.
        /// </summary>
        public SubtitleItem(string fileName, int duration, string provider, string effect, int speed)
        {
            this.FileName = fileName;
            this.Duration = duration;
            this.Provider = provider;
            this.Effect = effect;
            this.Speed = speed;
        }
    }   
}
