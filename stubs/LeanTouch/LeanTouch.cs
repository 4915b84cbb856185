// Stand-in for the LeanTouch input library: the swipe event the game listens to.
using System;
using UnityEngine;

namespace Lean
{
    public static class LeanTouch
    {
        public static event Action<LeanFinger> OnFingerSwipe;

        /// <summary>
        /// Stand-in only: the host and tests call this to raise a swipe that did not start over
        /// the UI. delta is the swipe in screen pixels (negative x is a swipe to the left).
        /// </summary>
        public static void SimulateSwipe(Vector2 delta)
        {
            LeanFinger finger = new LeanFinger();
            finger.IsOverGui = false;
            finger.SwipeDelta = delta;
            if (OnFingerSwipe != null) {
                OnFingerSwipe(finger);
            }
        }
    }
}
