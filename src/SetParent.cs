/*
 * Moves this object up to the parent of its hierarchy's root.
 */
using UnityEngine;

public class SetParent : MonoBehaviour {
	void Start () {
		Init ();
	}
	void Init(){
		transform.parent = transform.root.parent;
	}
}
