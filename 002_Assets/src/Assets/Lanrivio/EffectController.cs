/*
 * Plays and hides the player's particle effects. Each effect prefab is loaded from Resources on
 * first use, and after that the same instance is reused by switching its GameObject on and off.
 * Burst effects such as coins, jumps and attacks live in fixed-size arrays that act as pools,
 * while the magnet, shield, speed-line and similar effects keep one cached instance each. A static
 * instance set in Awake lets other controllers call in. bStopEffect is read from InGameScript in
 * Start and changed through SetStopEffect, and it makes most Play methods and some Stop methods
 * return early. Timed sequences such as the backpack cooldown and the shield blinking are chained
 * with Invoke and CancelInvoke on this component.
 */
using UnityEngine;

namespace lanrivio
{
    /// <summary>
    /// Expected once per scene: Awake overwrites the static instance, so the last one to wake wins,
    /// and GetInstance returns null before any has woken.
    /// </summary>
    public class EffectController : MonoBehaviour
    {
        private static EffectController instance;
        /// <summary>
        /// Resources paths for the effect prefabs. Each Play method loads from its path only while
        /// its cached slot is still null, so a prefab missing at that path makes Instantiate throw
        /// on the first call.
        /// </summary>
        private static string coinEffectUrl = "Effect/CoinEffect";
        private static string eatDaoJuEffectUrl = "Effect/EatDaoJueffect";
        private static string eatBaoGuoEffectUrl = "Effect/EatBaoGuoeffect";
        private static string jumpEffectUrl = "Effect/JumpEffect";
        private static string beiBaoCDEffectUrl = "Effect/BeiBaoCDEffect";
        private static string beiBaoCDEndEffectUrl = "Effect/BeiBaoCDEndEffect";
        private static string beiBaoShootEffectUrl = "Effect/BeiBaoShootEffect";
        private static string attackEffectUrl = "Effect/AttackEffect";
        private static string ciTieEffectUrl = "Effect/CiTieEffect";
        private static string huDunEffectUrl = "Effect/HuDunEffect";
        private static string xiaHuaEffectUrl = "Effect/XiaHuaEffect";
        private static string explosionEffectUrl = "Effect/ExplosionEffect";
        private static string awardMoment01EffectUrl = "Effect/AwardMoment01";
        private static string wuDiSuDuXianEffectUrl = "Effect/SuDuXianEffect";
        private static string reviveEffectUrl = "Effect/ReviveEffect";
        private static string dropItemEffectUrl = "Effect/DropItemEffect";

        /// <summary>
        /// Assigned from outside and never created here. PlayWuDiEffect uses wudiEffect without a
        /// null check, while ResetEffect and StopWuDiEffect check before use.
        /// </summary>
        public Transform wudiEffect;
        public ParticleSystem wudiEndEffect;

        /// <summary>
        /// Each is null until its first Play call instantiates it under this transform; later calls
        /// only toggle and replay that one instance.
        /// </summary>
        private ParticleSystem beiBaoCDEffect;
        private ParticleSystem beiBaoCDEndEffect;
        private ParticleSystem beiBaoShootEffect;
        private ParticleSystem ciTieEffect;
        private ParticleSystem huDunEffect;
        private ParticleSystem xiaHuaEffect;
        private ParticleSystem awardMoment01Effect;
        private ParticleSystem wuDiSuDuXianEffect;
        private ParticleSystem reviveEffect;

        /// <summary>
        /// Child named flashObject inside the shield effect, looked up whenever the shield is
        /// created. The blink cycle toggles it, so it stays null until a shield method has run.
        /// </summary>
        private GameObject flashObject;

        /// <summary>
        /// EffectFadeAway of the XiaHua effect, cached so later plays can change its fade time and
        /// restart its timer.
        /// </summary>
        private EffectFadeAway xiahuaEffectFadeAway;

        /// <summary>
        /// When true, most Play methods return before doing anything. The coin, magnet, shield,
        /// speed-line and revive effects ignore it.
        /// </summary>
        private bool bStopEffect = false;

        /// <summary>
        /// Pools fill from index 0 upward, so the first null slot marks the end of the created
        /// instances. Each length caps how many copies can show at once: with all ten coin slots
        /// created and active, an eleventh PlayCoinEffect call plays nothing.
        /// </summary>
        private ParticleSystem[] coinEffectArray = new ParticleSystem[10];
        private ParticleSystem[] eatDaoJuEffectArray = new ParticleSystem[2];
        private ParticleSystem[] eatBaoGuoEffectArray = new ParticleSystem[10];
        private ParticleSystem[] jumpEffectArray = new ParticleSystem[2];
        private ParticleSystem[] attackEffectArray = new ParticleSystem[5];
        private ParticleSystem[] dropItemEffectArray = new ParticleSystem[3];

        public static EffectController GetInstance()
        {
            return instance;
        }

        void Awake()
        {
            instance = this;
        }

        public void SetStopEffect(bool b)
        {
            // The reset runs before the flag is stored because StopAllBeiBaoEffect,
            // StopBeiBaoCDEndEffect, StopXiaHuaEffect and StopAwardMoment01Effect return early
            // while bStopEffect is true. Raising the flag first would leave those effects showing.
            if(b)
                ResetEffectForStopEffect();
            bStopEffect = b;
        }

        void Start()
        {
            // Takes the starting flag from InGameScript, so that instance must exist by the time
            // this Start runs; later changes arrive through SetStopEffect.
            bStopEffect = InGameScript.GetInstance().BStopEffect;
        }

        /// <summary>
        /// While bStopEffect is true, the backpack, XiaHua and award stops return early. In that
        /// case only the magnet, shield, speed lines and wudi object are hidden here.
        /// </summary>
        public void ResetEffect()
        {
            StopAllBeiBaoEffect();
            StopBeiBaoCDEndEffect();
            StopCiTieEffect();
            StopHuDunEffect();
            StopXiaHuaEffect();
            StopWuDiSuDuXianEffectMust();
            StopAwardMoment01Effect();
            if (wudiEffect != null)
            {
                wudiEffect.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the backpack, XiaHua, speed-line and award effects, but leaves the magnet, shield
        /// and wudi object as they are.
        /// </summary>
        public void ResetEffectForStopEffect()
        {
            StopAllBeiBaoEffect();
            StopBeiBaoCDEndEffect();
            StopXiaHuaEffect();
            StopWuDiSuDuXianEffectMust();
            StopAwardMoment01Effect();
        }

        /// <summary>
        /// Walks the pool in order. The first created but inactive slot is re-enabled and replayed.
        /// Reaching a null slot instead creates a new instance there at a fixed local offset. Plays
        /// even while bStopEffect is set.
        /// </summary>
        public void PlayCoinEffect()
        {
            for (int i = 0; i < coinEffectArray.Length; i++)
            {
                if (coinEffectArray[i] != null)
                {
                    if (!coinEffectArray[i].gameObject.activeSelf)
                    {
                        coinEffectArray[i].gameObject.SetActive(true);
                        coinEffectArray[i].Play();
                        return;
                    }
                }
                else
                {
                    GameObject newEffectObject = Instantiate(Resources.Load(coinEffectUrl)) as GameObject;
                    ParticleSystem newEffect = newEffectObject.GetComponent<ParticleSystem>();
                    newEffectObject.transform.parent = transform;
                    newEffectObject.transform.localPosition = new Vector3(0, 0.4f, 0.2f);
                    newEffectObject.SetActive(true);
                    newEffect.Play();
                    coinEffectArray[i] = newEffect;
                    return;
                }
            }
        }

        /// <summary>
        /// Same pool walk as PlayCoinEffect over two slots, skipped while bStopEffect is set.
        /// </summary>
        public void PlayEatDaoJuEffect()
        {
            if (bStopEffect) return;
            for (int i = 0; i < eatDaoJuEffectArray.Length; i++)
            {
                if (eatDaoJuEffectArray[i] != null)
                {
                    if (!eatDaoJuEffectArray[i].gameObject.activeSelf)
                    {
                        eatDaoJuEffectArray[i].gameObject.SetActive(true);
                        eatDaoJuEffectArray[i].Play();
                        return;
                    }
                }
                else
                {
                    GameObject newEffectObject = Instantiate(Resources.Load(eatDaoJuEffectUrl)) as GameObject;
                    ParticleSystem newEffect = newEffectObject.GetComponent<ParticleSystem>();
                    newEffectObject.transform.parent = transform;
                    newEffectObject.transform.localPosition = new Vector3(0, 0.4f, 0.2f);
                    newEffectObject.SetActive(true);
                    newEffect.Play();
                    eatDaoJuEffectArray[i] = newEffect;
                    return;
                }
            }
        }

        /// <summary>
        /// Same pool walk as PlayCoinEffect over ten slots, skipped while bStopEffect is set.
        /// </summary>
        public void PlayEatBaoGuoEffect()
        {
            if (bStopEffect) return;
            for (int i = 0; i < eatBaoGuoEffectArray.Length; i++)
            {
                if (eatBaoGuoEffectArray[i] != null)
                {
                    if (!eatBaoGuoEffectArray[i].gameObject.activeSelf)
                    {
                        eatBaoGuoEffectArray[i].gameObject.SetActive(true);
                        eatBaoGuoEffectArray[i].Play();
                        return;
                    }
                }
                else
                {
                    GameObject newEffectObject = Instantiate(Resources.Load(eatBaoGuoEffectUrl)) as GameObject;
                    ParticleSystem newEffect = newEffectObject.GetComponent<ParticleSystem>();
                    newEffectObject.transform.parent = transform;
                    newEffectObject.transform.localPosition = new Vector3(0, 0.4f, 0.2f);
                    newEffectObject.SetActive(true);
                    newEffect.Play();
                    eatBaoGuoEffectArray[i] = newEffect;
                    return;
                }
            }
        }

        /// <summary>
        /// Jump instances stay unparented and are moved to the world position pos on every play,
        /// both when reused and when first created.
        /// </summary>
        public void PlayJumpEffect(Vector3 pos, float speed)
        {
            if (bStopEffect) return;
            for (int i = 0; i < jumpEffectArray.Length; i++)
            {
                if (jumpEffectArray[i] != null)
                {
                    if (!jumpEffectArray[i].gameObject.activeSelf)
                    {
                        jumpEffectArray[i].transform.position = pos;
                        jumpEffectArray[i].gameObject.SetActive(true);
                        jumpEffectArray[i].Play();
                        return;
                    }
                }
                else
                {
                    GameObject newEffectObject = Instantiate(Resources.Load(jumpEffectUrl)) as GameObject;
                    ParticleSystem newEffect = newEffectObject.GetComponent<ParticleSystem>();
                    newEffectObject.transform.position = pos;
                    newEffectObject.SetActive(true);
                    newEffect.Play();
                    jumpEffectArray[i] = newEffect;
                    return;
                }
            }
        }

        /// <summary>
        /// Guarded by bStopEffect, so it does nothing once the flag is set; SetStopEffect calls it
        /// before the flag changes.
        /// </summary>
        public void StopAllBeiBaoEffect()
        {
            if (bStopEffect) return;
            if (beiBaoCDEffect != null) beiBaoCDEffect.gameObject.SetActive(false);
            if (beiBaoCDEndEffect != null) beiBaoCDEndEffect.gameObject.SetActive(false);
        }

        /// <summary>
        /// Plays the shoot effect, shows the cooldown effect, and schedules PlayBeiBaoCDEndEffect
        /// 0.3 s before cd ends: with cd = 5 the end effect starts after 4.7 s. A cooldown effect
        /// that is already showing is left as it is, but the end effect is still scheduled again.
        /// </summary>
        public void PlayBeiBaoCDEffect(float cd)
        {
            if (bStopEffect) return;
            PlayBeiBaoShootEffect();
            new WaitForSeconds(0.3f);
            if (beiBaoCDEffect != null)
            {
                if (!beiBaoCDEffect.gameObject.activeSelf)
                {
                    beiBaoCDEffect.gameObject.SetActive(true);
                    beiBaoCDEffect.Play();
                }
            }
            else
            {
                GameObject newBeiBaoCDEffectObject = Instantiate(Resources.Load(beiBaoCDEffectUrl)) as GameObject;
                ParticleSystem newBeiBaoCDEffect = newBeiBaoCDEffectObject.GetComponent<ParticleSystem>();
                // The fade time is written only when the object is created. Later calls with a
                // different cd therefore keep the first value whenever EffectFadeAway.OnEnable
                // reschedules the fade.
                newBeiBaoCDEffectObject.GetComponent<EffectFadeAway>().fFadeAwayTime = cd - 0.3f;
                newBeiBaoCDEffectObject.transform.parent = transform;
                newBeiBaoCDEffectObject.transform.localPosition = new Vector3(0, 0.29f, -0.1f);
                newBeiBaoCDEffectObject.SetActive(true);
                newBeiBaoCDEffect.Play();
                beiBaoCDEffect = newBeiBaoCDEffect;
            }

            Invoke("PlayBeiBaoCDEndEffect", cd - 0.3f);
        }

        /// <summary>
        /// Shows the end-of-cooldown effect and leaves it up until StopBeiBaoCDEndEffect. Reusing
        /// an inactive instance also starts the two-second summon poll; first creation starts no
        /// poll. An instance that is already showing is left untouched.
        /// </summary>
        public void PlayBeiBaoCDEndEffect()
        {
            if (bStopEffect) return;
            if (beiBaoCDEndEffect != null)
            {
                if (!beiBaoCDEndEffect.gameObject.activeSelf)
                {
                    beiBaoCDEndEffect.gameObject.SetActive(true);
                    beiBaoCDEndEffect.Play();
                    Invoke("InvokeDetectReleaseSummonSkill", 2f);
                }
            }
            else
            {
                GameObject newBeiBaoCDEffectEndObject = Instantiate(Resources.Load(beiBaoCDEndEffectUrl)) as GameObject;
                ParticleSystem newBeiBaoCDEndEffect = newBeiBaoCDEffectEndObject.GetComponent<ParticleSystem>();
                // Zero makes later OnEnable calls on this instance schedule no fade, so once
                // reused it stays until StopBeiBaoCDEndEffect hides it.
                newBeiBaoCDEffectEndObject.GetComponent<EffectFadeAway>().fFadeAwayTime = 0;
                newBeiBaoCDEffectEndObject.transform.parent = transform;
                newBeiBaoCDEffectEndObject.transform.localPosition = new Vector3(0, 0.29f, -0.1f);
                newBeiBaoCDEffectEndObject.SetActive(true);
                newBeiBaoCDEndEffect.Play();
                beiBaoCDEndEffect = newBeiBaoCDEndEffect;
            }
        }

        /// <summary>
        /// Rechecks every two seconds while SkillController reports the summon as released, and
        /// hides the end effect at the first check that finds it not released. If the summon stays
        /// released until 5 s after the effect starts, checks run at 2, 4 and 6 s and the effect
        /// hides at 6 s.
        /// </summary>
        private void InvokeDetectReleaseSummonSkill()
        {
            if (SkillController.GetInstance().GetSummonRelease())
            {
                Invoke("InvokeDetectReleaseSummonSkill", 2f);
            }
            else
            {
                StopBeiBaoCDEndEffect();
            }
        }

        public void StopBeiBaoCDEndEffect()
        {
            if (bStopEffect) return;
            if (beiBaoCDEndEffect != null)
            {
                beiBaoCDEndEffect.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// While the shoot effect is still active, a further call neither restarts nor replays it;
        /// a new shot only shows once it has been hidden.
        /// </summary>
        public void PlayBeiBaoShootEffect()
        {
            if (bStopEffect) return;
            if (beiBaoShootEffect != null)
            {
                if (!beiBaoShootEffect.gameObject.activeSelf)
                {
                    beiBaoShootEffect.gameObject.SetActive(true);
                    beiBaoShootEffect.Play();
                }
            }
            else
            {
                GameObject newBeiBaoEffectObject = Instantiate(Resources.Load(beiBaoShootEffectUrl)) as GameObject;
                ParticleSystem newBeiBaoEffect = newBeiBaoEffectObject.GetComponent<ParticleSystem>();
                newBeiBaoEffectObject.transform.parent = transform;
                newBeiBaoEffectObject.transform.localPosition = new Vector3(0, 0.29f, -0.1f);
                newBeiBaoEffectObject.SetActive(true);
                newBeiBaoEffect.Play();
                beiBaoShootEffect = newBeiBaoEffect;
            }
        }

        /// <summary>
        /// Same pool walk over five unparented slots, moving a reused instance to the raised
        /// position.
        /// </summary>
        public void PlayAttackEffect(Vector3 pos)
        {
            if (bStopEffect) return;
            // Raises the effect half a unit above the hit point: a pos of (2, 0, 10) plays at (2,
            // 0.5, 10).
            pos += new Vector3(0, 0.5f, 0);
            for (int i = 0; i < attackEffectArray.Length; i++)
            {
                if (attackEffectArray[i] != null)
                {
                    if (!attackEffectArray[i].gameObject.activeSelf)
                    {
                        attackEffectArray[i].gameObject.SetActive(true);
                        attackEffectArray[i].transform.position = pos;
                        attackEffectArray[i].Play();
                        return;
                    }
                }
                else
                {
                    GameObject newAttackEffectObject = Instantiate(Resources.Load(attackEffectUrl)) as GameObject;
                    ParticleSystem newAttackEffect = newAttackEffectObject.GetComponent<ParticleSystem>();
                    newAttackEffectObject.transform.position = pos;
                    newAttackEffectObject.SetActive(true);
                    newAttackEffect.Play();
                    attackEffectArray[i] = newAttackEffect;
                    return;
                }
            }
        }

        /// <summary>
        /// An already active magnet effect is replayed in place rather than ignored, and
        /// bStopEffect is not checked.
        /// </summary>
        public void PlayCiTieEffect()
        {
            if (ciTieEffect != null)
            {
                if (!ciTieEffect.gameObject.activeSelf)
                {
                    ciTieEffect.gameObject.SetActive(true);
                    ciTieEffect.Play();
                }
                else
                {
                    ciTieEffect.Play();
                }
            }
            else
            {
                GameObject newCiTieEffectObject = Instantiate(Resources.Load(ciTieEffectUrl)) as GameObject;
                ParticleSystem newCiTieEffect = newCiTieEffectObject.GetComponent<ParticleSystem>();
                newCiTieEffectObject.transform.parent = transform;
                newCiTieEffectObject.transform.localPosition = new Vector3(0, 0.29f, 0);
                newCiTieEffectObject.SetActive(true);
                newCiTieEffect.Play();
                ciTieEffect = newCiTieEffect;
            }
        }

        public void StopCiTieEffect()
        {
            if (ciTieEffect != null)
            {
                if (ciTieEffect.gameObject.activeSelf)
                {
                    ciTieEffect.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows the shield without scheduling any blinking and ignores bStopEffect. Creating the
        /// shield here also captures flashObject, which PlayHuDunEffect needs.
        /// </summary>
        public void PlayHuDunEffectStartRunSkillEndless()
        {
            if (huDunEffect != null)
            {
                if (!huDunEffect.gameObject.activeSelf)
                {
                    huDunEffect.gameObject.SetActive(true);
                    huDunEffect.Play();
                }
                else
                {
                    huDunEffect.Play();
                }
            }
            else
            {
                GameObject newHuDunEffectObject = Instantiate(Resources.Load(huDunEffectUrl)) as GameObject;
                ParticleSystem newHuDunEffect = newHuDunEffectObject.GetComponent<ParticleSystem>();
                newHuDunEffectObject.transform.parent = transform;
                newHuDunEffectObject.transform.localPosition = new Vector3(0, -0.1f, -0.12f);
                newHuDunEffectObject.SetActive(true);
                newHuDunEffect.Play();
                huDunEffect = newHuDunEffect;
                // Needs a child named flashObject in the prefab; otherwise Find returns null and
                // reading gameObject from it throws.
                flashObject = newHuDunEffectObject.transform.Find("flashObject").gameObject;
            }
        }

        /// <summary>
        /// Any pending blink is cancelled first. Unless the shield was already showing,
        /// FlashHideObject is then scheduled at cdTime − 2 s to start blinking. With cdTime = 10
        /// the shield is steady for 8 s and then blinks until StopHuDunEffect cancels the cycle.
        /// </summary>
        public void PlayHuDunEffect(float cdTime)
        {
            CancelInvoke("FlashShowObject");
            CancelInvoke("FlashHideObject");

            if (huDunEffect != null)
            {
                // flashObject is set whenever huDunEffect is. Turning it on undoes a hide left by
                // the blink just cancelled.
                flashObject.SetActive(true);
                if (!huDunEffect.gameObject.activeSelf)
                {
                    huDunEffect.gameObject.SetActive(true);
                    huDunEffect.Play();
                }
                else
                {
                    huDunEffect.Play();
                    // Returning here means a shield that is already showing restarts its particles
                    // but gets no new blink schedule, so the cancelled blink stays cancelled.
                    return;
                }
            }
            else
            {
                GameObject newHuDunEffectObject = Instantiate(Resources.Load(huDunEffectUrl)) as GameObject;
                ParticleSystem newHuDunEffect = newHuDunEffectObject.GetComponent<ParticleSystem>();
                newHuDunEffectObject.transform.parent = transform;
                newHuDunEffectObject.transform.localPosition = new Vector3(0, -0.1f, -0.12f);
                newHuDunEffectObject.SetActive(true);
                newHuDunEffect.Play();
                huDunEffect = newHuDunEffect;
                flashObject = newHuDunEffectObject.transform.Find("flashObject").gameObject;
            }

            Invoke("FlashHideObject", cdTime - 2f);
        }

        /// <summary>
        /// FlashShowObject and FlashHideObject schedule each other. Once started, the blink runs
        /// 0.3 s hidden, then 0.2 s shown, repeating until both invokes are cancelled.
        /// </summary>
        private void FlashShowObject()
        {
            flashObject.SetActive(true);
            Invoke("FlashHideObject", 0.2f);
        }

        private void FlashHideObject()
        {
            flashObject.SetActive(false);
            Invoke("FlashShowObject", 0.3f);
        }

        /// <summary>
        /// Hiding the shield and stopping the blink cycle both happen only when the shield is
        /// showing.
        /// </summary>
        public void StopHuDunEffect()
        {
            if (huDunEffect != null)
            {
                if (huDunEffect.gameObject.activeSelf)
                {
                    huDunEffect.gameObject.SetActive(false);
                    CancelInvoke("FlashShowObject");
                    CancelInvoke("FlashHideObject");
                }
            }
        }

        /// <summary>
        /// Maps id to a fade time: 1 gives 0.8 s, 2 gives 0.4 s, and any other id gives 0.
        /// </summary>
        public void PlayXiaHuaEffect(int id)
        {
            if (bStopEffect) return;
            float timeFadeAway = 0;
            if (id == 1) { timeFadeAway = 0.8f; }
            if (id == 2) { timeFadeAway = 0.4f; }

            if (bStopEffect) return;
            if (xiaHuaEffect != null)
            {
                if (!xiaHuaEffect.gameObject.activeSelf)
                {
                    xiaHuaEffect.gameObject.SetActive(true);
                    // SetActive(true) has just run OnEnable with the previous fade time. The new
                    // time is therefore stored, and ReSet cancels that pending fade and schedules
                    // one with the new value.
                    xiahuaEffectFadeAway.fFadeAwayTime = timeFadeAway;
                    xiahuaEffectFadeAway.ReSet();
                    xiaHuaEffect.Play();
                }
                else
                {
                    // Already active: ReSet restarts the fade timer, so repeated calls keep the
                    // effect visible until timeFadeAway after the last call.
                    xiahuaEffectFadeAway.fFadeAwayTime = timeFadeAway;
                    xiahuaEffectFadeAway.ReSet();
                    xiaHuaEffect.Play();
                }
            }
            else
            {
                GameObject newXiaHuaEffectObject = Instantiate(Resources.Load(xiaHuaEffectUrl)) as GameObject;
                ParticleSystem newXiaHuaEffect = newXiaHuaEffectObject.GetComponent<ParticleSystem>();
                xiahuaEffectFadeAway = newXiaHuaEffectObject.GetComponent<EffectFadeAway>();
                xiahuaEffectFadeAway.fFadeAwayTime = timeFadeAway;
                newXiaHuaEffectObject.transform.parent = transform;
                newXiaHuaEffectObject.transform.localPosition = new Vector3(0, 0.027f, 0.011f);
                newXiaHuaEffectObject.SetActive(true);
                newXiaHuaEffect.Play();
                xiaHuaEffect = newXiaHuaEffect;
            }
        }

        public void StopXiaHuaEffect()
        {
            if (bStopEffect) return;
            if (xiaHuaEffect != null)
            {
                if (xiaHuaEffect.gameObject.activeSelf)
                {
                    xiaHuaEffect.gameObject.SetActive(false);
                    xiahuaEffectFadeAway.CancelInvokeFadeAway();
                }
            }
        }

        /// <summary>
        /// Shares wuDiSuDuXianEffect with PlayWuDiSuDuXianEffect but creates it at local (0, 0, 0)
        /// instead of (0, 0, 3). Whichever method runs first fixes the position for both, since
        /// later calls only reuse the instance.
        /// </summary>
        public void PlayJiaSuSuDuXianEffect()
        {
            if (wuDiSuDuXianEffect != null)
            {
                if (!wuDiSuDuXianEffect.gameObject.activeSelf)
                {
                    wuDiSuDuXianEffect.gameObject.SetActive(true);
                    wuDiSuDuXianEffect.Play();
                }
                else
                {
                    wuDiSuDuXianEffect.Play();
                }
            }
            else
            {
                GameObject newWuDiSuDuXianEffectObject = Instantiate(Resources.Load(wuDiSuDuXianEffectUrl)) as GameObject;
                ParticleSystem newWuDiSuDuXianEffect = newWuDiSuDuXianEffectObject.GetComponent<ParticleSystem>();
                newWuDiSuDuXianEffectObject.transform.parent = transform;
                newWuDiSuDuXianEffectObject.transform.localPosition = new Vector3(0, 0, 0);
                newWuDiSuDuXianEffectObject.SetActive(true);
                newWuDiSuDuXianEffect.Play();
                wuDiSuDuXianEffect = newWuDiSuDuXianEffect;
            }
        }

        /// <summary>
        /// Turns on wudiEffect, then shows the speed lines. wudiEffect must be assigned, because
        /// PlayWuDiEffect uses it without a null check.
        /// </summary>
        public void PlayWuDiSuDuXianEffect(float cdTime)
        {
            PlayWuDiEffect(cdTime);
            if (wuDiSuDuXianEffect != null)
            {
                if (!wuDiSuDuXianEffect.gameObject.activeSelf)
                {
                    wuDiSuDuXianEffect.gameObject.SetActive(true);
                    wuDiSuDuXianEffect.Play();
                }
                else
                {
                    wuDiSuDuXianEffect.Play();
                }
            }
            else
            {
                GameObject newWuDiSuDuXianEffectObject = Instantiate(Resources.Load(wuDiSuDuXianEffectUrl)) as GameObject;
                ParticleSystem newWuDiSuDuXianEffect = newWuDiSuDuXianEffectObject.GetComponent<ParticleSystem>();
                newWuDiSuDuXianEffectObject.transform.parent = transform;
                newWuDiSuDuXianEffectObject.transform.localPosition = new Vector3(0, 0, 3);
                newWuDiSuDuXianEffectObject.SetActive(true);
                newWuDiSuDuXianEffect.Play();
                wuDiSuDuXianEffect = newWuDiSuDuXianEffect;
            }
        }

        public void PlayWuDiEffect(float cdTime)
        {
            wudiEffect.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the wudi object. If the player still has HP, it also triggers SkillController's
        /// explosion and plays the end effect; with HP at zero only the hide happens.
        /// </summary>
        public void StopWuDiEffect()
        {
            if (wudiEffect != null)
            {
                wudiEffect.gameObject.SetActive(false);
            }

            if (!InGameScript.GetInstance().IsPlayerHPZero())
            {
                SkillController.GetInstance().InitExplosion(true);
                if (wudiEndEffect != null)
                {
                    wudiEndEffect.gameObject.SetActive(true);
                    wudiEndEffect.Play();
                }
            }
        }

        /// <summary>
        /// Always ends wudi through StopWuDiEffect. The shared speed lines stay up while the player
        /// is in an award moment or SkillController still reports wudi released.
        /// </summary>
        public void StopWuDiSuDuXianEffect()
        {
            StopWuDiEffect();
            if (PlayerController.GetInstance().GetBInAwardMoment() || SkillController.GetInstance().GetWuDiReleaseStatus()) return;
            if (wuDiSuDuXianEffect != null)
            {
                if (wuDiSuDuXianEffect.gameObject.activeSelf)
                {
                    wuDiSuDuXianEffect.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Same guard as StopWuDiSuDuXianEffect but without ending wudi, so the lines stay up
        /// during an award moment or a wudi release.
        /// </summary>
        public void StopJiaSuSuDuXianEffect()
        {
            if (PlayerController.GetInstance().GetBInAwardMoment() || SkillController.GetInstance().GetWuDiReleaseStatus()) return;
            if (wuDiSuDuXianEffect != null)
            {
                if (wuDiSuDuXianEffect.gameObject.activeSelf)
                {
                    wuDiSuDuXianEffect.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hides the speed lines with no state checks; both reset methods use it to clear them
        /// regardless of award moment or wudi.
        /// </summary>
        public void StopWuDiSuDuXianEffectMust()
        {
            if (wuDiSuDuXianEffect != null)
            {
                if (wuDiSuDuXianEffect.gameObject.activeSelf)
                {
                    wuDiSuDuXianEffect.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Creates a fresh unparented instance at pos on every call; nothing here keeps, reuses or
        /// removes it.
        /// </summary>
        public void PlayExplosionEffect(Vector3 pos)
        {
            if (bStopEffect) return;
            GameObject newEffectObject = Instantiate(Resources.Load(explosionEffectUrl)) as GameObject;
            ParticleSystem newEffect = newEffectObject.GetComponent<ParticleSystem>();
            newEffectObject.transform.position = pos;
            newEffectObject.SetActive(true);
            newEffect.Play();
        }

        /// <summary>
        /// An award effect that is already active is replayed in place; the whole call is skipped
        /// while bStopEffect is set.
        /// </summary>
        public void PlayAwardMomentEffect()
        {
            if (bStopEffect) return;
            if (awardMoment01Effect != null)
            {
                if (!awardMoment01Effect.gameObject.activeSelf)
                {
                    awardMoment01Effect.gameObject.SetActive(true);
                    awardMoment01Effect.Play();
                }
                else
                {
                    awardMoment01Effect.Play();
                }
            }
            else
            {
                GameObject newAwardMoment01EffectObject = Instantiate(Resources.Load(awardMoment01EffectUrl)) as GameObject;
                ParticleSystem newAwardMoment01Effect = newAwardMoment01EffectObject.GetComponent<ParticleSystem>();
                newAwardMoment01EffectObject.transform.parent = transform;
                newAwardMoment01EffectObject.transform.localPosition = new Vector3(0, 0.4f, 0.3f);
                newAwardMoment01EffectObject.SetActive(true);
                newAwardMoment01Effect.Play();
                awardMoment01Effect = newAwardMoment01Effect;
            }
        }

        public void StopAwardMoment01Effect()
        {
            if (bStopEffect) return;
            if (awardMoment01Effect != null)
            {
                if (awardMoment01Effect.gameObject.activeSelf)
                {
                    awardMoment01Effect.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Ignores bStopEffect. The instance is parented under this transform but placed at world
        /// position pos. A call while it is still showing neither moves nor replays it.
        /// </summary>
        public void PlayReviveEffect(Vector3 pos)
        {
            if (reviveEffect != null)
            {
                if (!reviveEffect.gameObject.activeSelf)
                {
                    reviveEffect.gameObject.SetActive(true);
                    reviveEffect.transform.position = pos;
                    reviveEffect.Play();
                }
            }
            else
            {
                GameObject newReviveEffectObject = Instantiate(Resources.Load(reviveEffectUrl)) as GameObject;
                ParticleSystem newReviveEffect = newReviveEffectObject.GetComponent<ParticleSystem>();
                newReviveEffectObject.transform.parent = transform;
                newReviveEffectObject.transform.position = pos;
                newReviveEffectObject.SetActive(true);
                newReviveEffect.Play();
                reviveEffect = newReviveEffect;
            }
        }

        /// <summary>
        /// Same pool walk over three unparented slots, each moved to pos when played.
        /// </summary>
        public void PlayDropItemEffect(Vector3 pos)
        {
            if (bStopEffect) return;
            for (int i = 0; i < dropItemEffectArray.Length; i++)
            {
                if (dropItemEffectArray[i] != null)
                {
                    if (!dropItemEffectArray[i].gameObject.activeSelf)
                    {
                        dropItemEffectArray[i].gameObject.SetActive(true);
                        dropItemEffectArray[i].transform.position = pos;
                        dropItemEffectArray[i].Play();
                        return;
                    }
                }
                else
                {
                    GameObject newDropItemEffectObject = Instantiate(Resources.Load(dropItemEffectUrl)) as GameObject;
                    ParticleSystem newDropItemEffect = newDropItemEffectObject.GetComponent<ParticleSystem>();
                    newDropItemEffectObject.transform.position = pos;
                    newDropItemEffectObject.SetActive(true);
                    newDropItemEffect.Play();
                    dropItemEffectArray[i] = newDropItemEffect;
                    return;
                }
            }
        }
    }
}
