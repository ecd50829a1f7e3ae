// Stand-in for Unity's Input, Touch and TouchPhase; touches are set by the host or tests.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began, Moved
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        private static Touch[] current = new Touch[0];

        public static Touch[] touches => (Touch[])current.Clone();

        // Stand-in only: the touches that Input.touches reports until set again.
        public static void SetTouches(params Touch[] touches) => current = (Touch[])touches.Clone();
    }
}
