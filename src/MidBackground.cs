/*
 * Scrolls one of two background pictures left. When its tail passes the exit point, it jumps to
 * the other picture's tail, so the pair repeats endlessly.
 */
using UnityEngine;
using System;

public class MidBackground : MonoBehaviour {	
	public Transform Tail;
	public float MoveSpeed;
	public event EventHandler ReadyToDie;
	[SerializeField]
	private Transform m_WhereToDie;
	[SerializeField]
	private MidBackground m_TheOtherPic;
	
	// Update is called once per frame
	void Update () {
		float moveDis = MoveSpeed * Time.deltaTime;
		transform.Translate (Vector3.left * moveDis);
		if (Tail.position.x < m_WhereToDie.position.x) {			
			transform.position = new Vector3(m_TheOtherPic.Tail.transform.position.x, transform.position.y, transform.position.z);
		}
	}
}
