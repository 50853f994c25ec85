/*
 * Keeps fog near the player by leapfrogging two fog pieces along z. Five seconds after Start,
 * CreateFog turns on the emitters and places fog1 at z = 0 with fog2 fLength ahead. It stops
 * emission after fEmitterTime, and MoveFog then checks every two seconds. OnEnable records the x
 * that ReStart and SetFogPosForGuide reuse.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio
{
    public class VolumetricCloudsParticleController : MonoBehaviour
    {
        private static VolumetricCloudsParticleController _instance;

        public List<EllipsoidParticleEmitter> emitterList;
        public float fEmitterTime = 0.8f; //粒子加载时间
        public float fLength = 100f; //迷雾长度
        public Transform fog1;
        public Transform fog2;

        private Vector3 startFog1Pos;

        public static VolumetricCloudsParticleController GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            _instance = this;
        }

        void OnEnable()
        {
            startFog1Pos = fog1.position;
        }

        void Start()
        {
            Invoke("CreateFog", 5f);
        }

        void CreateFog()
        {
            //生成迷雾
            for (int i = 0; i < emitterList.Count; i++)
            {
                emitterList[i].emit = true;
            }

            fog1.position = new Vector3(fog1.position.x, fog1.position.y, 0);
            fog2.position = fog1.position + new Vector3(0, 0, fLength);
            Invoke("SetEllipsoidParticleEmitterFalse", fEmitterTime);
        }

        void SetEllipsoidParticleEmitterFalse()
        {
            for (int i = 0; i < emitterList.Count; i++)
            {
                emitterList[i].emit = false;
            }
            //开始检测是否需要移动
            Invoke("MoveFog",2f);
        }

        void MoveFog()
        {
            Transform moveFog = fog1;
            // Takes the rear piece; once its far end (z + fLength) is behind the player, it jumps
            // 2 * fLength ahead. With fLength 100, pieces at 0 and 100 and the player at 101, the
            // rear piece moves to 200.
            if (moveFog.position.z > fog2.position.z)
            {
                moveFog = fog2;
            }
            if (moveFog.position.z + fLength < PlayerController.GetInstance().GetPlayerPositon().z)
            {
                moveFog.position = moveFog.position + new Vector3(0, 0, 2 * fLength);
            }

            Invoke("MoveFog",2f);
        }

        public void ReStart()
        {
            SetFogActive(true);
            // Resets x to the value recorded in OnEnable and z to 0, with fog2 again one fLength
            // ahead.
            fog1.position = new Vector3(startFog1Pos.x, fog1.position.y, 0);
            fog2.position = fog1.position + new Vector3(0, 0, fLength);
        }

        public void SetFogActive(bool b)
        {
            fog1.gameObject.SetActive(b);
            fog2.gameObject.SetActive(b);
        }

        public void SetFogPosForGuide()
        {
            fog1.position = new Vector3(startFog1Pos.x + 100, fog1.position.y, 0);
            fog2.position = fog1.position + new Vector3(0, 0, fLength);
        }
    }
}
