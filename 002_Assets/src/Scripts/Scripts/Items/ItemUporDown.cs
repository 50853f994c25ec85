/*
 * Raises the blocks in list one at a time and lowers each again, cycling through them once the
 * player is within 71 z units. The block at a random starting index rises 0.1 per update until it
 * is 2 units above its rest height. CountDown then waits 0.9 seconds before that block sinks,
 * while the next block begins to rise. InitData records the rest positions after flattening every
 * block to y = 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace lanrivio
{
    public class ItemUporDown : ItemObstruction
    {
        public List<Transform> list;
        public List<Vector3> listPositon = new List<Vector3>();
        Vector3 offsetPosition = new Vector3(0, 2, 0);
        float triggerDistance = 71;
        float moveSpeed = 0.1f;
        float spaceTimeFactor = 6;
        float startCountDowmTime = 0;
        bool bFirstTime = false;
        bool bStartMove = false;
        int currentMoveUpIndex = 0;
        int currentMoveDownIndex = 0;
        bool bMoveUpFinish = false;
        bool bStartMoveDown = false;
        bool bMoveDownFinish = false;
        private float fSpeed0;
        public override void DoOnEnable()
        {
            base.DoOnEnable();
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(true);
            }
            InitData();
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            // The trigger latches even while paused, since it is checked before the pause return.
            if (this.transform.position.z < tPlayerPosition.z + triggerDistance)
                SetBStartMoveTrue();

            if (bPause && !bHPZero)
            {
                return;
            }

            if (playerRunSpeed > 0)
                fSpeed0 = playerRunSpeed;

            StartMove();
        }

        public override void DoOnDisable()
        {
            base.DoOnDisable();
        }

        public void InitData()
        {
            listPositon.Clear();
            int i = 0;
            for (; i < list.Count; i++)
            {
                // Every block is put back at y = 0 before its rest position is recorded, so all
                // rest heights are 0.
                list[i].localPosition = new Vector3(
                    list[i].localPosition.x, 0, list[i].localPosition.z);
            }

            bStartMove = false;
            bFirstTime = false;
            bStartMoveDown = false;
            bMoveUpFinish = false;
            // Random.Range with int bounds excludes list.Count, so any block can go first.
            currentMoveUpIndex = UnityEngine.Random.Range(0, list.Count);
            currentMoveDownIndex = 0;

            i = 0;
            for (; i < list.Count; i++)
            {
                listPositon.Add(list[i].localPosition);
            }
        }

        void StartMove()
        {
            if (bStartMove)
            {
                CountDown();
                if (!bMoveUpFinish)
                {
                    MoveUp(currentMoveUpIndex);
                }
                if (bStartMoveDown)
                {
                    MoveDown(currentMoveDownIndex);
                }
            }
        }

        void CountDown()
        {
            // The first call after a rise stamps the time; after 0.15 * 6 = 0.9 seconds the
            // finished block is released to sink and the next rise is unblocked.
            if (bMoveUpFinish)
            {
                if (!bFirstTime)
                {
                    bFirstTime = true;
                    startCountDowmTime = Time.time;
                }
                else if (Time.time - startCountDowmTime > 0.15f * spaceTimeFactor)
                {
                    bFirstTime = false;
                    bMoveUpFinish = false;
                    bMoveDownFinish = false;
                    bStartMoveDown = true;
                }
                else
                {
                    bStartMoveDown = false;
                }
            }
        }

        public void SetBStartMoveTrue()
        {
            bStartMove = true;
        }

        void MoveUp(int index)
        {
            if (bMoveUpFinish)
                return;
            list[index].Translate(Vector3.up * moveSpeed);
            // Rising 2 units at 0.1 per update takes about 20 updates; the overshoot is snapped to
            // the exact top.
            if (list[index].localPosition.y > (listPositon[index] + offsetPosition).y)
            {
                list[index].localPosition = (listPositon[index] + offsetPosition);
                bMoveUpFinish = true;
                // The block that just rose is the one lowered next, and the up index wraps to 0
                // after the last block.
                currentMoveDownIndex = index;
                if (currentMoveUpIndex < list.Count - 1)
                {
                    currentMoveUpIndex++;
                }
                else
                    currentMoveUpIndex = 0;
            }
        }

        void MoveDown(int index)
        {
            if (bMoveDownFinish)
                return;
            list[index].Translate(Vector3.down * moveSpeed);
            // Within 0.1 of rest, the block snaps to its recorded position.
            if (list[index].localPosition.y < listPositon[index].y + 0.1f)
            {
                list[index].localPosition = listPositon[index];
                bStartMoveDown = false;
                bMoveDownFinish = true;
            }
        }
    }
}
