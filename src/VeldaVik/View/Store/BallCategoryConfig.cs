/*
 * An asset listing the ball skins of one store category, each entry holding the sprite, trail and
 * glow settings a ball view can apply.
 */
using UnityEngine;

namespace VeldaVik.View.Store
{
    [CreateAssetMenu(menuName = "Dorrania/View/Store/Ball Category Config")]
    public class BallCategoryConfig : ScriptableObject
    {
        public string Name;
        public BallItemConfig[] Items;

        /// <summary>
        /// Linear, case-sensitive search by Name. The first match wins among duplicates, and a
        /// missing or null id logs a warning and returns null.
        /// </summary>
        public BallItemConfig GetItem(string id)
        {
            foreach (BallItemConfig item in Items)
            {
                if (item.Name.Equals(id))
                {
                    return item;
                }
            }
            
            Debug.LogWarning("Invalid item: " + id);

            return null;
        }
    }

    [System.Serializable]
    public class BallItemConfig
    {
        public string Name;
        public Sprite BallSprite;
        public bool EnableTrail;
        public Color TrailStartColor;
        public Color TrailEndColor;
        public Texture TrailParticle;
        public Color TrailParticleColor;
        public Color PerfectTrailParticleColor;
        public bool EnableGlow;
        public Color GlowColor;
    }
}
