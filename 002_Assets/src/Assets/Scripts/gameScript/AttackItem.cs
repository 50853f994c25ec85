/*
 * Moves a summoned attack projectile forward each physics step while bSend is set, and deactivates
 * it once its z reaches endPositon.z. The LastAim1 and LastAim2 types steer toward itemAim and hit
 * it when they cross its z in FixedUpdate. LineOnce and LineClear hit through physics collisions
 * instead: LineOnce vanishes on its first collision and LineClear keeps going. Every hit calls the
 * item's CollisionByAttack and CollisionItemObtruct, plays an effect and a sound, and sets
 * BigLangDown for one item type. endPositon, speed, type and target must be set, and bSend set
 * again, each time the object is reused.
 */
using UnityEngine;

namespace lanrivio
{
    public class AttackItem : MonoBehaviour
    {
        /// <summary>
        /// Reaching or passing this z ends the flight. Aiming types move it onto the target while
        /// the target is ahead of the player.
        /// </summary>
        public Vector3 endPositon;

        public SummonAttackType attackType;

        private RaycastHit hitInfo;

        /// <summary>
        /// Result slot written by FindItem and overwritten on every collision.
        /// </summary>
        private Item item;

        /// <summary>
        /// Movement only runs while this is true. OnDisable clears it, so each reuse must set it
        /// again after activation.
        /// </summary>
        public bool bSend = false;

        /// <summary>
        /// Distance per FixedUpdate along local forward, not scaled by time. Example: 0.5 at a 50
        /// Hz fixed step moves 25 units per second.
        /// </summary>
        public float fMoveSpeed = 0;

        public Item itemAim;

        /// <summary>
        /// Limits the z-crossing hit to once per activation; OnEnable resets it.
        /// </summary>
        private bool bCollisioned = false;

        public void SetBSend(bool isSend)
        {
            bSend = isSend;
        }

        public void SetMoveSpeed(float _speed)
        {
            fMoveSpeed = _speed;
        }

        public void SetAttackType(SummonAttackType type)
        {
            attackType = type;
        }

        public void SetItemAim(Item item)
        {
            itemAim = item;
        }

        void OnEnable()
        {
            AudioController.Instance.PlayEffect(13000073);

            CalculateAngle();
            bCollisioned = false;
            transform.localEulerAngles = Vector3.zero;
            // The slope checks run after the rotation reset. If both report true, the second pitch
            // of 11 wins.
            if (PlayerController.GetInstance().GetBInWaterShangPo())
            {
                transform.localEulerAngles = new Vector3(335f, 0, 0);
            }
            if (PlayerController.GetInstance().GetBInWaterXiaPo())
            {
                transform.localEulerAngles = new Vector3(11f, 0, 0);
            }
        }

        //计算出odj与目标的角度
        void CalculateAngle()
        {
            // Only yaw changes; the existing pitch and roll are kept.
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, PosAngleofVector(endPositon - transform.position), transform.localEulerAngles.z);
        }

        //计算角度，根据2D向量转换成角度
        float PosAngleofVector(Vector3 InputVector)
        {
            float OutputAngle = 57.3f * Mathf.Atan2(InputVector.x, InputVector.z);
            if (OutputAngle < 0) OutputAngle += 360;
            return OutputAngle;
        }

        void FixedUpdate()
        {
            if (bSend)
            {
                //自动瞄准一些怪物
                if (itemAim != null && (attackType == SummonAttackType.LastAim1 || attackType == SummonAttackType.LastAim2))
                {
                    // Turns toward the target only while it is in use and still ahead on z, so a
                    // target already passed is not chased backwards.
                    if (itemAim.GetBUseNow())
                        if (itemAim.transform.position.z > transform.position.z)
                            transform.LookAt(itemAim.transform);
                }
                //2103消除一排
                if(attackType == SummonAttackType.LineClear)
                {
                    // Casts 6 units down from 3 units above against layer 9 only and snaps y to
                    // the hit. The projectile therefore follows ground up to 3 units above or
                    // below it.
                    if (Physics.Raycast(transform.position + new Vector3(0, 3, 0), Vector3.down, out hitInfo, 6f, (1 << 9)))
                    {
                        transform.position = new Vector3(transform.position.x, hitInfo.point.y, transform.position.z);
                    }
                    transform.Translate(Vector3.forward * fMoveSpeed);
                }
                else
                {
                    transform.Translate(Vector3.forward * fMoveSpeed);
                }


                if (itemAim != null)
                {
                    if (attackType == SummonAttackType.LastAim1 || attackType == SummonAttackType.LastAim2)
                    {
                        if (itemAim.GetBUseNow())
                        {
                            if (endPositon != itemAim.transform.position)
                            {
                                // endPositon follows the target only while the target is ahead of
                                // the player on z; otherwise the last point is kept.
                                if (itemAim.transform.position.z > PlayerController.GetInstance().GetPlayerPositon().z)
                                { 
                                    endPositon = itemAim.transform.position;
                                    CalculateAngle();
                                }
                            }

                            // The hit is decided by passing the target's z, not by physics
                            // contact. In the same step the check at the end also deactivates the
                            // projectile, since z is already past endPositon.z.
                            if (!bCollisioned && transform.position.z > endPositon.z)
                            {
                                bCollisioned = true;
                                AudioController.Instance.PlayEffect(13000081);
                                EffectController.GetInstance().PlayAttackEffect(itemAim.transform.position);
                                //大松果的压死逻辑
                                if (itemAim.itemType == ItemType.Obs_ChuiZiLang)
                                {
                                    //j加载罚时间
                                    PlayerSession.GetInstance().BigLangDown = true;
                                }

                                itemAim.CollisionByAttack(transform.position.x);
                                
                                itemAim.CollisionItemObtruct();
                            }
                        }
                    }
                }
                

                // Applies to every attack type, including LineClear, which is not stopped by
                // collisions.
                if (transform.position.z >= endPositon.z)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        void OnDisable()
        {
            bSend = false;
        }

        void OnCollisionEnter(Collision collision)
        {
            CollisionEvent(collision);
        }

        /// <summary>
        /// LineOnce deactivates on any collision, even when no Item is found. LineClear stays
        /// active and can hit several items in turn. Aiming types do nothing here.
        /// </summary>
        void CollisionEvent(Collision collision)
        {
            Item item = null;
            item = FindItem(collision);

            if (attackType == SummonAttackType.LineOnce)
            {
                if (item != null)
                {
                    if (item.itemType == ItemType.Obs_ChuiZiLang)
                    {
                        //j加载罚时间
                        PlayerSession.GetInstance().BigLangDown = true;
                    }

                    item.CollisionByAttack(transform.position.x);
                    item.CollisionItemObtruct();
                    EffectController.GetInstance().PlayAttackEffect(transform.position);
                    AudioController.Instance.PlayEffect(13000081);
                }
                gameObject.SetActive(false);
            }
            else if (attackType == SummonAttackType.LineClear)
            {
                         
                if (item != null)
                {
                    if (item.itemType == ItemType.Obs_ChuiZiLang)
                    {
                        //j加载罚时间
                        PlayerSession.GetInstance().BigLangDown = true;
                    }

                    item.CollisionByAttack(transform.position.x);
                    item.CollisionItemObtruct();
                    EffectController.GetInstance().PlayAttackEffect(transform.position);
                    AudioController.Instance.PlayEffect(13000081);
                }
            }

        }

        /// <summary>
        /// Looks for an Item on the collided transform's parent, then up to three more ancestors,
        /// and takes the nearest. The collided transform itself is not checked. Returns null when
        /// none of the four levels has one.
        /// </summary>
        Item FindItem(Collision collision)
        {
            item = null;

            if (collision != null)
            {
                if (collision.transform.parent != null && (bool)collision.transform.parent.GetComponent<Item>())
                {
                    item = collision.transform.parent.GetComponent<Item>();
                }
                else if (collision.transform.parent != null && collision.transform.parent.parent != null && (bool)collision.transform.parent.parent.GetComponent<Item>())
                {
                    item = collision.transform.parent.parent.GetComponent<Item>();
                }
                else if (collision.transform.parent != null && collision.transform.parent.parent != null && collision.transform.parent.parent.parent != null && (bool)collision.transform.parent.parent.parent.GetComponent<Item>())
                {
                    item = collision.transform.parent.parent.parent.GetComponent<Item>();
                }
                else if (collision.transform.parent != null && collision.transform.parent.parent != null && collision.transform.parent.parent.parent != null && collision.transform.parent.parent.parent.parent != null && (bool)collision.transform.parent.parent.parent.parent.GetComponent<Item>())
                {
                    item = collision.transform.parent.parent.parent.parent.GetComponent<Item>();
                }
            }
            return item;
        }
    }
}
