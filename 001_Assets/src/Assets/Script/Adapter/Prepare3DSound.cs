/*
 * When DoSet3DSound is called, enables the AudioListener on this object and disables the one on
 * the 2D game camera.
 */
using lanrivio;
using UnityEngine;
using UnityEngine.EventSystems;

public class Prepare3DSound : MonoBehaviour
 , Prepare3DSoundRemote
 , IEventSystemHandler
 , CameraController.Do3DSoundSetRemote
{
 public void DoSet3DSound() {
  var listener = GetComponent<AudioListener>();
  var listener2d = ViewBaseData.getInstance().Game2DCamera.GetComponent<AudioListener>();
  listener.enabled = true;
  listener2d.enabled = false;
 }
}
