/*
 * Declares the audio service contract: global on/off switches for music and effects, pause and
 * resume of the current music, playback by integer audio ID, and a PoolableAudio pool that callers
 * return items to with Addpooling and draw from with Getpooling, CreatePooling or the WithReturn
 * methods.
 */
using UnityEngine;

namespace lanrivio
{
internal interface AudioControllerRemote
{
	//是否开启音效
	bool IsMusicOn ();
	bool IsEffectOn ();
	//暂停音乐
	void PauseNowMusic ();
	void ResumeMusic ();
	void EnableMusic ();
	void DisableMusic ();
	void EnableEffect ();
	void DisableEffect ();
	//播放背景音乐 使用后会暂停之前的背景音乐
	void PlayMusic (int audioID);
	//播放音效 使用后会暂停之前的音效
	void PlayEffect (params int[] audioIDs);
	//回收PoolableAudio
	void Addpooling (PoolableAudio go);
	//如果有回收池则使用回收池的PoolableAudio
	//如果没有回收池则生成默认池 并且默认生成一个返还
	PoolableAudio[] PlayEffectWithReturn (params int[] audioId);
	PoolableAudio[] GetEffectWithReturn (params int[] audioId);
	PoolableAudio PlayMusicWithReturn (int audio);
	//获取一个 PoolableAudio
	PoolableAudio Getpooling (int audioID);
	//使用audio的Excel配置规则生成一个 PoolableAudio
	PoolableAudio CreatePooling (int audioID, PoolableAudio.PoolableAudioTypeEnum type);
	//获取指定Audio的Length
	float GetClipLength (int audioID);
};
}
