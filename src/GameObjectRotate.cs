using UnityEngine;

/// <summary>
/// Spins the object around its Z axis.
/// </summary>
public class GameObjectRotate : MonoBehaviour {
	[SerializeField]
	float m_AnglePerSec = 0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float _angle=m_AnglePerSec*Time.deltaTime;
		transform.Rotate(Vector3.forward*_angle);
	}
}
