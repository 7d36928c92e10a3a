/*
 * Picks the transition for a presenter by comparing where the outgoing and incoming content sit in
 * a shared list, so moving ahead uses one transition and moving back the other.
 */
using Microsoft.Samples.KMoore.WPFSamples.Transition;
using System;
using System.Collections.Generic;
using System.Collections;

namespace JustPlayer
{
    class ListTransitionSelector : TransitionSelector
    {
        private Transition _forward;
        private Transition _backward;
        private IList _list;

        public ListTransitionSelector(Transition forward, Transition backward, IList list)
        {
            _forward = forward;
            _backward = backward;
            _list = list;
        }

        public override Transition SelectTransition(Object oldContent, Object newContent)
        {
            int oldIndex = _list.IndexOf(oldContent);
            int newIndex = _list.IndexOf(newContent);

            // IndexOf returns -1 for content not in the list, so going from absent content to any
            // listed item counts as forward; equal indexes get the backward transition.
            return newIndex > oldIndex ? _forward : _backward;
        }
    }
}
