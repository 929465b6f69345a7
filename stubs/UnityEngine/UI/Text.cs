// Part of the engine stand-in for Unity (not Unity itself): an on-screen text label; only its
// string is kept.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }
}
