/*
 * Serialized list of bonus items that BonusesModel reads; Items returns that same list, not a
 * copy.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Api
{
    public class BonusesConfig : AbstractConfig
    {
        [SerializeField] private List<ItemBonusData> items = new List<ItemBonusData>();

        public List<ItemBonusData> Items => items;
    }
}
