using System;

namespace CalsaLio.API
{
    /// <summary>Names one customization item: its category and its id. Equal when both match.</summary>
    [Serializable]
    public class CustomizationID
    {
        public string categoryID;
        public string itemID;

        public override bool Equals(object obj)
        {
            return obj is CustomizationID other && categoryID == other.categoryID && itemID == other.itemID;
        }

        public override int GetHashCode() => (categoryID, itemID).GetHashCode();
    }
}
