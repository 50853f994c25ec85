/*
 * Runs a fixed sequence of one-time effects as the player moves past this tile along z. When the
 * player passes the tile's origin the camera enters its victory view, and at +35 the normal field
 * of view and fog return. At +40 the current map tile, the player and the camera all drop 4 units
 * together, and the player contact point and summon heights are reset. At +42 the sky is hidden
 * and the door opens, and past +50 the music changes. OnEnable clears every guard flag, so a
 * re-enabled tile replays the whole sequence.
 */
using UnityEngine;

namespace lanrivio
{
	/// <summary>
	/// Plain record whose constructor stores its arguments as given; the two arrays are kept by
	/// reference.
	/// </summary>
	public class VectoryMapTileLine
	{
		public int id;
		public float fSpeed;
		public int[] line;
		public int[] mapTileLineId;
		public VectoryMapTileLine(int _id, float _fSpeed, int[] _line, int[] _mapTileLineId)
		{
			id = _id;
			fSpeed = _fSpeed;
			line = _line;
			mapTileLineId = _mapTileLineId;
		}
	}
	public class VictoryMapTile : MonoBehaviour
	{
		public Transform bgSky;
		private bool bEnter = false;
		private bool bOpen = false;
		private bool bOpenEffect = false;//true的话，门的动画和特效的显示开始执行了
		private bool bResetPosition = false;
		private bool bresetBGMusic = false;
		private Vector3 tPlayerPosition;
		public DoorEffect2 doorEffect2;
		private InGameScript inGameScript;
		private CameraController cameraController;
		private PlayerController playerController;
		public ItemFuBenBox fuBenBox;

		void OnEnable()
		{
			// bEnter true means the tile is waiting for the player to pass its origin.
			bEnter = true;
			bOpen = false;
			bOpenEffect= false;
			bgSky.gameObject.SetActive(true);
			doorEffect2.ViewDoor();
			bResetPosition = false;
			bresetBGMusic = false;
		}

		void Start()
		{
			cameraController = CameraController.GetInstance();
			inGameScript = InGameScript.GetInstance();
			playerController = PlayerController.GetInstance();

			// Start runs once per component, so UseItem is not repeated when the tile is
			// re-enabled, unlike the resets in OnEnable.
			fuBenBox.UseItem();
		}

		void Update()
		{
			tPlayerPosition = playerController.GetPlayerPositon();


			//进入才开始判断
			if (bEnter)
			{
				if (this.transform.position.z < tPlayerPosition.z)
				{
					cameraController.SetBInVictory(true);
					cameraController.SetFieldofViewVictory();
					bEnter = false;
				}
			}

			//这些代码是用来恢复视角和雾的
			if (!bOpen && this.transform.position.z + 35 < tPlayerPosition.z)
			{
				//摄像机
				bOpen = true;
				cameraController.SetBInVictory(false);
				cameraController.SetFieldofViewNormal();
				cameraController.SetNormalFog();
				if (VolumetricCloudsParticleController.GetInstance()!=null)
					VolumetricCloudsParticleController.GetInstance().SetFogActive(true);
			}

			//隐藏天空并开门
			if (!bOpenEffect && this.transform.position.z + 42 < tPlayerPosition.z)
			{
				bOpenEffect = true;
				bgSky.gameObject.SetActive(false);
				doorEffect2.OpenDoor();
			}

			//这段代码是用来瞬间更换胜利地图块的
			if (!bResetPosition && this.transform.position.z + 40 < tPlayerPosition.z)
			{
				bResetPosition = true;
				// Tile, player and camera drop by the same 4 units, keeping their offsets from one
				// another unchanged.
				MapController.GetInstance().GetCurrentMapTile().transform.position = new Vector3(MapController.GetInstance().GetCurrentMapTile().transform.position.x, 
				                                                                                 MapController.GetInstance().GetCurrentMapTile().transform.position.y - 4,         
				                                                                                    MapController.GetInstance().GetCurrentMapTile().transform.position.z);
				
				playerController.transform.position = new Vector3(playerController.transform.position.x,
				                                                  playerController.transform.position.y-4, 
				                                                     playerController.transform.position.z);
				// The player's stored contact height is realigned to the y of the position
				// InGameScript reports, after the drop.
				playerController.ResSetPreContactPointY(inGameScript.GetFuBenPos().y);
				SummonController.GetInstance().ResetSummonPos_Y();

				cameraController.transform.position = new Vector3(cameraController.transform.position.x, cameraController.transform.position.y-4*1,
				                                                        cameraController.transform.position.z);
			}
			//切换背景音乐
			if (!bresetBGMusic && tPlayerPosition.z > (transform.position.z + 50))
			{
				// Played once per enable, guarded by bresetBGMusic.
				AudioController.Instance.PlayMusic(13000004);
				bresetBGMusic = true;
			}
		}
	}
}
