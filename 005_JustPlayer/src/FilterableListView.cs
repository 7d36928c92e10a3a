using System.Windows.Controls;

namespace ScottLogic.Controls
{
    /// <summary>The media gallery's list view; the gallery uses it as a plain ListView.</summary>
    public class FilterableListView : ListView
    {
    }
}
