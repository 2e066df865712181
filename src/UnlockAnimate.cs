/*
 * Pops two transforms down to half size and elastically back, the second item first and the first
 * item 0.1 s later.
 */
using UnityEngine;
using DG.Tweening;
public class UnlockAnimate : MonoBehaviour {

	public	Transform[]	list;
	Vector3		s1;
	Vector3		s2;
	// Use this for initialization
	void Start () {
		// The scales are captured once, so repeated shakes always return to the original size. The
		// list needs at least two entries.
		s1 = list [0].transform.localScale;
		s2 = list [1].transform.localScale;
	}
	
	public	void	shake () {
		// Play2 runs without delay, and Play1 follows 0.1 s later.
		Invoke ("Play2",0);
		Invoke ("Play1",0.1f);
	}

	void Play1(){
		list [0].transform.localScale = s1 * 0.5f;
		list [0].DOScale (s1, 0.5f).SetEase (Ease.OutElastic);
	}
	void Play2(){
		list [1].transform.localScale = s2 * 0.5f;
		list [1].DOScale (s2, 0.5f).SetEase (Ease.OutElastic);
	}
}
