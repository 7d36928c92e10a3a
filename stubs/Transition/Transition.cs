// Stand-in for the outside WPF transition sample library (not part of the product; no package serves it).
// Only what JustPlayer uses: Transition, TransitionSelector.SelectTransition (overridden by
// ListTransitionSelector) and TransitionPresenter (PlaylistMain's preview). A plain renderer: the presenter
// shows its content and animates no change.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Samples.KMoore.WPFSamples.Transition
{
    /// <summary>An animation between two contents; this stand-in draws none.</summary>
    public class Transition : DependencyObject
    {
    }

    /// <summary>Chooses the transition for a change of content.</summary>
    public class TransitionSelector : DependencyObject
    {
        public virtual Transition SelectTransition(object oldContent, object newContent)
        {
            return null;
        }
    }

    /// <summary>Shows its content.</summary>
    public class TransitionPresenter : ContentControl
    {
    }
}
