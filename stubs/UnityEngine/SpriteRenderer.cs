// Stand-in for the engine's SpriteRenderer: only its colour, which a fade changes.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
}
