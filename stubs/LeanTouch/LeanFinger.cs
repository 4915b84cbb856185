// Stand-in for LeanTouch's LeanFinger: what the game reads of a swipe.
using UnityEngine;

namespace Lean
{
    public class LeanFinger
    {
        // True when the touch began over the UI.
        public bool IsOverGui;

        // From where the finger went down to where it lifted, in screen pixels.
        public Vector2 SwipeDelta;
    }
}
