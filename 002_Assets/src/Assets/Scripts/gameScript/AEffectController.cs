/*
 * Plays sound effects by taking a pooled audio object from AudioController for each requested ID,
 * or creating one on a miss. Each object is re-parented under the controller's transform and
 * activated, and the play variants also start it. Getpooling removes the entry it returns, so an
 * object stays out of the pool while in use. PlayEffect routes both effect types to one per-ID
 * loop. PlayEffectWithReturn and GetEffectWithReturn hand the objects back in ID order, and the
 * latter leaves starting playback to the caller.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio
{
    public class AEffectController
    {
        private enum MultiEffectEnum : short
        {
            MultiEffectDemo = 0   
        }
        private static Dictionary<MultiEffectEnum, int[]> multiEffectID = null;

        /// <summary>
        /// A null ID array plays nothing. Any type other than the two listed falls through the
        /// switch and also plays nothing. Both listed types use the same per-ID loop.
        /// </summary>
        public static void PlayEffect(int[] audioID, PoolableAudio.PoolableAudioTypeEnum type)
        {
            if (audioID == null) return;
            switch (type)
            {
                case PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeSingleEffect:
                case PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeMultiEffect:
                    singleEffect(audioID);
                    break;
            }
        }
        /// <summary>
        /// Handles IDs in array order. A duplicate ID gets a second object: the first Getpooling
        /// removes the pooled entry, so the second lookup misses and creates a new one. New objects
        /// are always created with the single-effect type.
        /// </summary>
        private static void singleEffect(int[] audioID)
        {
            AudioController controller = AudioController.Instance;

            PoolableAudio[] paudios = new PoolableAudio[audioID.Length];
            for (int i = 0; i < paudios.Length; i++)
            {
                paudios[i] = controller.Getpooling(audioID[i]);//pool 内找
                if (paudios[i] == null)
                {
                   paudios[i] = controller.CreatePooling(audioID[i],PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeSingleEffect);//池子内没有什么则创建
                }

                // Must come before activation, because a pooled object sits under the inactive
                // pooling root and would stay inactive in the hierarchy there.
                paudios[i].transform.SetParent(controller.transform);//挂上根节点
                paudios[i].gameObject.SetActive(true);//先激活物体
                paudios[i].Play();//播放结束后消亡
            }
        }

        /// <summary>
        /// Scans only the controller's direct children and destroys the first match. Objects parked
        /// under the pooling root are one level deeper and are not reached.
        /// </summary>
        public static void DestoryAudioByAudioId(int audioId)
        {
            foreach (Transform t in AudioController.Instance.transform)
            {
                if (t.GetComponent<PoolableAudio>() != null)
                    if (t.GetComponent<PoolableAudio>().audioID == audioId)
                    {
                        Object.Destroy(t.gameObject);
                        return;
                    }
            }
        }
        

        /// <summary>
        /// No null check here; AudioController filters null arrays before calling.
        /// </summary>
        public static PoolableAudio[] PlayEffectWithReturn(int[] audioID)
        {
            AudioController controller = AudioController.Instance;
            PoolableAudio[] paudios = new PoolableAudio[audioID.Length];
            for (int i = 0; i < paudios.Length; i++)
            {
                paudios[i] = controller.Getpooling(audioID[i]);//pool 内找
                if (paudios[i] == null)
                {
                    paudios[i] = controller.CreatePooling(audioID[i], PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeSingleEffect);//池子内没有什么则创建
                }

                paudios[i].transform.SetParent(controller.transform);//挂上根节点
                paudios[i].gameObject.SetActive(true);//先激活物体
                // Clears any callback left from the object's previous use before Play, so only a
                // callback the caller assigns on the returned object can fire.
                paudios[i].CompletePlayDelegate = null;
                paudios[i].Play();//播放结束后消亡
            }
            return paudios;
        }

        /// <summary>
        /// Same as PlayEffectWithReturn but without Play, so the caller decides when each returned
        /// object starts.
        /// </summary>
        public static PoolableAudio[] GetEffectWithReturn(int[] audioID)
        {
            AudioController controller = AudioController.Instance;
            PoolableAudio[] paudios = new PoolableAudio[audioID.Length];
            for (int i = 0; i < paudios.Length; i++)
            {
                paudios[i] = controller.Getpooling(audioID[i]);//pool 内找
                if (paudios[i] == null)
                {
                    paudios[i] = controller.CreatePooling(audioID[i], PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeSingleEffect);//池子内没有什么则创建
                }

                paudios[i].transform.SetParent(controller.transform);//挂上根节点
                paudios[i].gameObject.SetActive(true);//先激活物体
                paudios[i].CompletePlayDelegate = null;
		    }
            return paudios;
        }

    }

}
