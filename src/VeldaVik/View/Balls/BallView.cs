/*
 * Copies a store item's look onto the ball: its sprite, the glow's colour, and whether the glow
 * object is shown at all.
 */
using VeldaVik.View.Store;
using UnityEngine;

namespace VeldaVik.View.Balls
{
    public class BallView : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer ballRenderer;
        [SerializeField] private SpriteRenderer glowRenderer;

        /// <summary>
        /// A null item (an unknown id) keeps the current look.
        /// </summary>
        public void UpdateAppearance(BallItemConfig item)
        {
            if (item == null)
            {
                return;
            }

            ballRenderer.sprite = item.BallSprite;
            glowRenderer.color = item.GlowColor;
            // When EnableGlow is false, the glow is hidden even though its colour was still set.
            glowRenderer.gameObject.SetActive(item.EnableGlow);
        }
    }
}
