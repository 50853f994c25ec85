/*
 * An obstacle that hops between ground points beside its spawn position. Each enable collects the
 * landing spots and starts at a random one. It then waits at each spot and steps to the
 * neighbouring one, reversing at either end of the list. Each move sets the position directly
 * rather than sliding, and everything halts while the game is paused with HP above zero.
 */
using UnityEngine;
using System.Collections.Generic;


namespace lanrivio
{
    public class ItemHorizontalMove : ItemObstruction
    {
		List<Vector3> listPosition = new List<Vector3>();
		private RaycastHit hitInfo;
		private bool bGroundhit = false;
		
		private float speed;
		
		private float spaceTimeFactor = 8f;
		
		private bool bStartMove = false;
		
		private bool bChangeMove = false;
		
		private int direction = 0; //代表左移 还是 右移
		private bool bChangeMoveFinish = false;
		private int currentIndex = 0;
		private float startCountDowmTime = 0f;
		private bool bFirstTime = false;
		
		public void SetStartMoveTrue()
		{
			bStartMove = true;
		}
		
        public override void DoOnEnable()
        {
            base.DoOnEnable();

			direction = 1;
			
			listPosition.Clear();
			bStartMove = true;
			bChangeMove = true;
			currentIndex = 0;
			
			//创建合法的走动点
			for (int i = -3; i <= 3; i ++)
			{
				// Probes seven points 0.7 apart, from x-2.1 to x+2.1, each casting 3 units down
				// from 2 units up against layer 9. Only hits become stops, kept in left-to-right
				// order.
				bGroundhit = Physics.Raycast(transform.position + new Vector3(i * 0.7f , 2f ,0),Vector3.down, out hitInfo, 3f, 1<<9);
				if (bGroundhit)
				{
					listPosition.Add(new Vector3(transform.position.x + i * 0.7f, hitInfo.point.y, transform.position.z));
				}
			}
			currentIndex = Random.Range(0, listPosition.Count);
        }
		

        public override void DoUpdate()
        {
            base.DoUpdate();
			if (InGameScript.GetInstance().IsGamePaused() && !InGameScript.GetInstance().IsPlayerHPZero()) return;
			if (this.playerRunSpeed > 0) speed = this.playerRunSpeed;
			if (bStartMove)
			{
				if (bChangeMove) ChangeMove(currentIndex);
			
				CountDown();
			}
        }
		
		void ChangeMove(int index)
		{
			if (index >= listPosition.Count) index = Random.Range(0, listPosition.Count);
			bChangeMove = false;
            transform.position = listPosition[index];
			bChangeMoveFinish = true;
		}
		
		void CountDown()
		{
			if (bChangeMoveFinish)
			{
				if (!bFirstTime)
				{
					bFirstTime = true;
					startCountDowmTime = Time.time;
				} 
				else
				{
					// Each stop is held for speed * spaceTimeFactor seconds, e.g. 2.4 s at a speed
					// of 0.3. The first CountDown after a move only records the start time.
					if (Time.time - startCountDowmTime > speed * spaceTimeFactor)
					{
						bFirstTime = false;
						
						if (currentIndex >= listPosition.Count - 1)
						{
							direction = -1;
						}
						// With a single stop both checks pass, so direction ends as 1.
						// ChangeMove's random pick then folds index 1 back to 0.
						if (currentIndex <= 0)
						{
							direction = 1;
						}
						currentIndex = currentIndex + direction;
						bChangeMove = true;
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
