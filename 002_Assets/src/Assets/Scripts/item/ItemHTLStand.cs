/*
 * A standing obstacle that plays its LangAnimator while enabled and stops it on disable.
 * Obs_ChuiZiLang items skip the animator, so only other types need the component.
 */
using UnityEngine;

namespace lanrivio
{
    public class ItemHTLStand : ItemObstruction
    {
		private LangAnimator langAnimator;
		
        public override void DoOnEnable()
        {
            base.DoOnEnable();
			if (itemType == ItemType.Obs_ChuiZiLang) {
			} else {
                langAnimator = GetComponent<LangAnimator> ();
                langAnimator.PlayAnim ();
			}
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
			if (itemType == ItemType.Obs_ChuiZiLang) {
			} else {
                langAnimator.StopAnim ();
			}
        }
    }
}
