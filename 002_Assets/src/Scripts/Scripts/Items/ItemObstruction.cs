/*
 * Shared behaviour for obstacles. Once the player comes within 50 z units, each update removes the
 * obstacle when it falls 5 units behind, and lets active skills act on it. Three skill cases call
 * CollisionItemObtruct on obstacles in a short window ahead of the player, and one of them also
 * creates an item at the obstacle's position. Summon targets are shared through summonController:
 * every obstacle in range compares itself with the stored targets on each update, so the stored
 * ones settle on the nearest.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemObstruction : Item
    {
        bool bStartDetect = false;
        public override void DoOnEnable()
        {
            base.DoOnEnable();
            bStartDetect = false;
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            // Latches on once and stays on until the next enable.
            if (!bStartDetect && this.transform.position.z - 50 < tPlayerPosition.z)
            {
                bStartDetect = true;
            }

            if (bStartDetect)
            {
                // Removed once more than 5 units behind the player.
                if (this.transform.position.z + 5 < tPlayerPosition.z)
                {
                    SetDeActive();
                }
                if (skillController.GetMeiWeiJiangLinReleaseStatus())
                {
                    // The window runs from 2 units behind to 10 units ahead of the player.
                    if (this.transform.position.z - tPlayerPosition.z < 10
                        && this.transform.position.z + 2 > tPlayerPosition.z)
                    {
                        Item tItem = GameAssetPool.GetInstance().CreateItemById(12006);
                        tItem.gameObject.transform.position = this.transform.position;
                        tItem.UseItem();
                        ItemCoinAudioSys.IwantMeiweijianglinAudio();
                        // Registers the new item with every map tile whose randomMapTileId equals
                        // this obstacle's mapTileRandomId.
                        for (int j = 0; j < mapController.mapTileArray.Length; j++)
                        {
                            if (mapController.mapTileArray[j].randomMapTileId == mapTileRandomId)
                            {
                                mapController.mapTileArray[j].itemList.Add(tItem);
                            }
                        }
                        CollisionItemObtruct();
                    }
                }
                if (skillController.ReleaseExplosion())
                {
                    // Same kind of window as above, but only 9 units ahead.
                    if (this.transform.position.z - tPlayerPosition.z < 9
                        && this.transform.position.z + 2 > tPlayerPosition.z)
                    {
                        EffectController.GetInstance().PlayExplosionEffect(this.transform.position);
                        CollisionItemObtruct();
                    }
                }
                if (skillController.GetSummonReleaseStatus())
                {
                    SummonAttackType summonAttackTypeTemp = skillController.GetAttackType();
                    Item itemTemp;
                    if (summonAttackTypeTemp == SummonAttackType.LastAim1)
                    {
                        // Candidates lie up to 25 units ahead and within 1 unit of the player's
                        // height.
                        if (this.transform.position.z > tPlayerPosition.z
                            && this.transform.position.z < tPlayerPosition.z + 25
                            && Mathf.Abs(this.transform.position.y - tPlayerPosition.y) < 1)
                        {
                            itemTemp = summonController.GetItem1();
                            // This obstacle takes the slot when the stored target is missing,
                            // behind the player, not in use, or farther ahead; otherwise the
                            // stored target is written back unchanged.
                            if (itemTemp == null
                                || itemTemp.transform.position.z < tPlayerPosition.z
                                || !itemTemp.GetBUseNow())
                            {
                                itemTemp = this;
                            }
                            else if (itemTemp.transform.position.z > this.transform.position.z)
                            {
                                itemTemp = this;
                            }
                            summonController.SetItem1(itemTemp);
                        }
                    }
                    if (summonAttackTypeTemp == SummonAttackType.LastAim2)
                    {
                        // Same range with a 2.2 height tolerance, filling two slots with the
                        // nearest and second-nearest obstacles.
                        if (this.transform.position.z > tPlayerPosition.z
                            && this.transform.position.z < tPlayerPosition.z + 25
                            && Mathf.Abs(this.transform.position.y - tPlayerPosition.y) < 2.2f)
                        {
                            Item itemTemp1 = summonController.GetItem1();
                            Item itemTemp2 = summonController.GetItem2();
                            // An unusable first target is replaced by this obstacle unless it
                            // already fills the second slot, so this obstacle is not put in both
                            // slots.
                            if (itemTemp1 == null
                                || itemTemp1.transform.position.z <= tPlayerPosition.z
                                || !itemTemp1.GetBUseNow())
                            {
                                if (itemTemp2 != this)
                                    itemTemp1 = this;
                            }
                            else if (itemTemp1.transform.position.z > this.transform.position.z)
                            {
                                // A farther first target moves to the second slot and this
                                // obstacle becomes the first; an equal z leaves both slots
                                // unchanged.
                                itemTemp2 = itemTemp1;
                                itemTemp1 = this;
                            }
                            else if (itemTemp1.transform.position.z < this.transform.position.z)
                            {
                                // When the first target is nearer, this obstacle replaces the
                                // second one if that is unusable or farther ahead.
                                if (itemTemp2 == null
                                    || itemTemp2.transform.position.z < tPlayerPosition.z
                                    || !itemTemp2.GetBUseNow())
                                {
                                    itemTemp2 = this;
                                }
                                else if (itemTemp2.transform.position.z > this.transform.position.z)
                                {
                                    itemTemp2 = this;
                                }
                            }
                            summonController.SetItem1(itemTemp1);
                            summonController.SetItem2(itemTemp2);
                        }
                    }
                    if(summonAttackTypeTemp == SummonAttackType.ArrangeClear)
                    {
                        if (summonController.GetArrangeClear())
                        {
                            // While the clear flag is set, every obstacle between the player and
                            // 25 units ahead is hit, at any height.
                            if (this.transform.position.z - tPlayerPosition.z < 25
                                && this.transform.position.z > tPlayerPosition.z)
                            {
                                CollisionItemObtruct();
                            }
                        }
                    }
                }
            }
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();

        }
    }
}
