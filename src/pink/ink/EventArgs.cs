/*
 * Two event payload types: one carries a Microsoft.Ink ApplicationGesture, the other a selection
 * flag, each copied into a public field by its constructor.
 */
using Microsoft.Ink;
using System;

namespace pink.ink
{
    public class GestureEventArgs : EventArgs
    {
        /// <summary>
        /// Public and writable, so any handler can change the gesture after construction.
        /// </summary>
        public ApplicationGesture Gesture;

        public GestureEventArgs(ApplicationGesture gesture)
        {
            this.Gesture = gesture;
        }
    }

    public class InkSelectionEventArgs : EventArgs
    {
        public bool Selected;

        public InkSelectionEventArgs(bool selected)
        {
            this.Selected = selected;
        }
    }
}
