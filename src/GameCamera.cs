/*
 * Fits an orthographic camera so its half-height is at most 5 units and its half-width at most 9.
 * It also publishes the screen's left edge in world units.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
	const float DEV_HEIGHT = 5;
	const float DEV_WIDTH = 9;
	float m_Height;
	Camera m_Camera;
	// Use this for initialization
	void Start () {
		m_Camera = GetComponent<Camera> ();
		// For example, 1920x1080 gives 1080*9/1920 = 5.06, which is capped to 5. The left edge is
		// then -1920*5/1080, about -8.89.
		m_Height = Mathf.Min (Screen.height * DEV_WIDTH / Screen.width, DEV_HEIGHT);
		m_Camera.orthographicSize = m_Height;
		UnitDefine.ScreenLeftUnit = -Screen.width * m_Height / Screen.height;
	}

	// Update is called once per frame
	void Update () {
		m_Height = Mathf.Min (Screen.height * DEV_WIDTH / Screen.width, DEV_HEIGHT);
		// Recomputes only when the size changes, such as after a resolution or orientation change.
		if ( m_Camera.orthographicSize != m_Height) {
			m_Camera.orthographicSize = m_Height;
			UnitDefine.ScreenLeftUnit = -Screen.width * m_Height / Screen.height;
		}
	}
}
