/*
 * Limits how many coin-related sound effects play at once, using counters that work like
 * semaphores: each play request takes a slot, and the clip's completion delegate gives it back.
 * IwantAudio cycles through five coin audio ids that share one counter. IwantadvancedAudio and
 * IwantMeiweijianglinAudio each play a single id and have their own counter. Separately,
 * IwantAudio_One reuses a lazily built set of five rooted instances of one id, in turn, while
 * effects are on. All state is static and shared by every caller.
 */
using UnityEngine;

namespace lanrivio
{
	internal static class ItemCoinAudioSys {
		/// <summary>
		/// Round-robin cursor; IwantAudio_One advances it before reading, so calls play slots 1, 2,
		/// 3, 4, 0 and then repeat.
		/// </summary>
		static int indexofAudioSet = 0;	
		private const int maxIndexForAudio = 5;
		static PoolableAudio[] audioSet = null;
		
		private const int maxAdvanceCount=2;
		static PoolableAudio paudioRemote = null;
		static int []audioForCoin= new int[]{13000066,13000067,13000068,13000069,13000070};
		static int index = 0;
		private const int maxmeiweiCount = 2;
		/// <summary>
		/// Free slots for IwantAudio; it starts at the number of coin ids, 5.
		/// </summary>
		static int pCount = audioForCoin.Length;
		static int pAdvancedCount = maxAdvanceCount;
		static PoolableAudio adVancedpAudioRemote = null;
		static PoolableAudio meiweiAudioRemote = null ;
		/// <summary>
		/// Starts at 3, but meiweiVAction only adds back while the count is below maxmeiweiCount,
		/// so once it drops below 2 it never rises above 2.
		/// </summary>
		static int pMeiweiAuidoCount = 3;
		public static PoolableAudio[] AudioSet {
			get {
				// The set is built only while effects are on; if they are off it stays null and is
				// built on a later access.
				if(audioSet == null && AudioController.Instance.IsEffectOn()) {
					int audioId = 13000121;
					int iMax = maxIndexForAudio;
					audioSet = new PoolableAudio[iMax];
					for(int i = iMax - 1; i >=0; i--) {
						PoolableAudio audioTemp = AudioController.Instance.GetEffectWithReturn(new int[]{audioId})[0];
						audioTemp.RootMe();
						audioSet[i] = audioTemp;
					}
				}
				// With effects off this returns null even when the set exists, and IwantAudio_One
				// checks for that.
				if(AudioController.Instance.IsEffectOn()) return audioSet;
				else return null;
			}
		}
		
		
		public static void IwantAudio_One() {
			if(AudioSet != null) {
				// With maxIndexForAudio at 5, an index of 4 becomes 5 % 5 = 0.
				indexofAudioSet = (indexofAudioSet = indexofAudioSet + 1) % maxIndexForAudio;
				var a = AudioSet[indexofAudioSet];
				a.CompletePlayDelegate = null;
				a.Play();
			}
		}
		static void GetRightAudioIndex(){
			int tlength = audioForCoin.Length;
			index = (index=index+1)%tlength;
		}
		
		static bool pAction(){
			if(pCount>0){
				pCount--;
				return true;
			}
			else return false;
		}
		
		static void vAction(){
			if(pCount<audioForCoin.Length)
				pCount++;
		}
		
		public static void IwantAudio(){
			// When no slot is free, the request is dropped rather than queued.
			if(pAction()){
				GetRightAudioIndex ();
				paudioRemote = AudioController.Instance.GetEffectWithReturn(new int[]{audioForCoin[index]})[0];
				// If the pool hands back UselessOne, nothing plays and the slot is returned at
				// once; otherwise CompletePlayDelegate returns it when the clip ends.
				if(paudioRemote!=PoolableAudio.UselessOne){
					paudioRemote.CompletePlayDelegate = vAction;
					paudioRemote.Play();
				}
				else{
					vAction();
				}
			}
			else{
			}
		}
		public static void IwantadvancedAudio(){
			if(advancedpAction()){
				adVancedpAudioRemote = AudioController.Instance.GetEffectWithReturn(new int[]{13000101})[0];
				if(adVancedpAudioRemote!=PoolableAudio.UselessOne){
					adVancedpAudioRemote.CompletePlayDelegate = advancedvAction;
					adVancedpAudioRemote.Play();
				}
				else{
					advancedvAction();
				}
			}
			else{
			}
		}
		static bool advancedpAction(){
			if(pAdvancedCount>0){
				pAdvancedCount--;
				return true;
			}
			else return false;
		}
		
		static void advancedvAction(){
			if(pAdvancedCount<maxAdvanceCount)
				pAdvancedCount++;
		}
		public static void IwantMeiweijianglinAudio(){
			if(meiweiPAction()){
				meiweiAudioRemote = AudioController.Instance.GetEffectWithReturn(new int[]{13000103})[0];
				if(meiweiAudioRemote!=PoolableAudio.UselessOne){
					meiweiAudioRemote.CompletePlayDelegate = meiweiVAction;
					meiweiAudioRemote.Play();
				}
				else{
					meiweiVAction();
				}
			}
			}
			
		static bool meiweiPAction(){
			if(pMeiweiAuidoCount>0){
				pMeiweiAuidoCount--;
				return true;
			}
			else return false;
		}
		
		static void meiweiVAction(){
			if(pMeiweiAuidoCount<maxmeiweiCount)
				pMeiweiAuidoCount++;
		}
	}
}
