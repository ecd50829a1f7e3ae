// Stand-in for Unity's UnityEngine.ParticleSystem, SpriteRenderer and CanvasGroup: plain state, nothing drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isStopped { get; private set; }

        public void Stop(bool withChildren)
        {
            // Only sets the flag: nothing is simulated here, whereas Unity also stops emission.
            isStopped = true;
            if (!withChildren)
                return;
            foreach (Transform child in transform)
            {
                var system = child.GetComponent<ParticleSystem>();
                if (system != null)
                    system.Stop(true);
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        public Sprite sprite;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;

        public bool interactable = true;

        public bool blocksRaycasts = true;
    }
}
