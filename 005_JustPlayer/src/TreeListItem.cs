namespace JustPlayer
{
    /// <summary>
    /// A list in the console's tree (listTree.xml, subtitleListTree.xml): its name, which also names its
    /// file under App.playListRootPath, and its type, Main or Subtitle.
    /// </summary>
    public class TreeListItem
    {
        public string ListName { get; set; }
        public string ListType { get; set; }
    }
}
