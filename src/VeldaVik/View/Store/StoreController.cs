/*
 * Keeps a ball view in the skin that the economy service reports as active for this category.
 * Start applies the active item and subscribes to activation events. ProcessItemActivated applies
 * newly activated items of the same category and warns about any other category.
 */
using CalsaLio.API;
using VeldaVik.View.Balls;
using UnityEngine;

namespace VeldaVik.View.Store
{
    public class StoreController : MonoBehaviour
    {
        [SerializeField] private BallView ball;
        [SerializeField] private BallCategoryConfig ballCategory;
        
        private bool isQuitting;
        
        private void Start()
        {
            var activeId = SolriFen.Economy.GetActiveCustomizationItemID(ballCategory.Name);
            BallItemConfig ballConfig = ballCategory.GetItem(activeId);
            ball.UpdateAppearance(ballConfig);
            
            SolriFen.Economy.OnCustomizationItemActivated += ProcessItemActivated;
        }

        /// <summary>
        /// Unity calls this before OnDestroy when the application quits, so the flag is set in time
        /// for the check there.
        /// </summary>
        private void OnApplicationQuit()
        {
            isQuitting = true;
        }

        private void OnDestroy()
        {
            if (!isQuitting)
            {
                // SolriFen can be destroyed before
                SolriFen.Economy.OnCustomizationItemActivated -= ProcessItemActivated;
            }
        }
        
        /// <summary>
        /// Category names are compared exactly, while the item lookup and its warning are left to
        /// GetItem.
        /// </summary>
        private void ProcessItemActivated(CustomizationID selected)
        {
            if (ballCategory.Name.Equals(selected.categoryID))
            {
                BallItemConfig ballConfig = ballCategory.GetItem(selected.itemID);
                ball.UpdateAppearance(ballConfig);
            }
            else
            {
                Debug.LogWarning("Invalid category: " + selected.categoryID);
            }
        }
    }
}
