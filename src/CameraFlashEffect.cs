/*
 * Keeps every effect hidden, then flashes a random one at random intervals of min to max seconds.
 * Each flash briefly scales the effect up to face the main camera.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFlashEffect : MonoBehaviour {

	public	Transform[]		effects;
	public	float			min=1;
	public	float			max = 5;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < effects.Length; i++) {
			effects [i].localScale = Vector3.zero;
		}
		// ChooseShow reschedules itself, so this single call starts an endless loop.
		Invoke ("ChooseShow",Random.Range(min,max));
	}
	void ChooseShow(){
		// The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
		// be picked.
		ShowEffect (effects[Random.Range(0,effects.Length)]);
		Invoke ("ChooseShow",Random.Range(min,max));
	}
	[ContextMenu("Test")]
	void ShowEffect(Transform target){
		// An effect that is still mid-flash is skipped, not restarted.
		if (DOTween.IsTweening (target))
			return;
		target.localScale = Vector3.zero;
		target.LookAt (Camera.main.transform);
		// Yoyo with 2 loops grows to 9× in 0.1 s, then shrinks back, for 0.2 s in all.
		target.DOScale (Vector3.one*9,0.1f).SetEase(Ease.InOutSine).SetLoops(2,LoopType.Yoyo);
	}
}
