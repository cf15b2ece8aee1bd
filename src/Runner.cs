using UnityEngine;
using System;

/// <summary>
/// The runner: jumps on the Jump button, lands on the ground and dies on touching a wall.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Runner : MonoBehaviour, IRunner {
	public float JumpSpeed;
	public float RunnerGravity;
	public float JumpNoGravityTime;
	public event EventHandler Died;
	public event EventHandler<RunnerStateChangeEventArgs> StateChanging;
	public event EventHandler<RunnerStateChangeEventArgs> StateChanged;
	RunnerState m_State;
	Rigidbody2D m_Rigidbody;
	float m_NoGravityTime;

	public RunnerState State {
		get {
			return m_State;
		}
		// A StateChanging listener that sets StopChanging keeps the old state.
		private set {
			RunnerStateChangeEventArgs e = new RunnerStateChangeEventArgs { StateFrom = m_State, StateTo = value };
			if (StateChanging != null) {
				StateChanging (this, e);
			}
			if (e.StopChanging) {
				return;
			}
			m_State = value;
			if (StateChanged != null) {
				StateChanged (this, e);
			}
		}
	}

	/// <summary>
	/// From Running: rises at JumpSpeed with no gravity for JumpNoGravityTime, then falls.
	/// </summary>
	public void Jump () {
		if (m_State != RunnerState.Running) {
			return;
		}
		State = RunnerState.Jumping;
		if (m_State == RunnerState.Jumping) {
			m_Rigidbody.gravityScale = 0;
			m_Rigidbody.velocity = Vector2.up * JumpSpeed;
			m_NoGravityTime = JumpNoGravityTime;
		}
	}

	/// <summary>
	/// Back to the start position, still and running.
	/// </summary>
	public void ResetPosition () {
		transform.position = PositionDefine.RunnerBown;
		m_Rigidbody.velocity = Vector2.zero;
		m_Rigidbody.gravityScale = RunnerGravity;
		State = RunnerState.Running;
	}

	void Awake () {
		m_Rigidbody = GetComponent<Rigidbody2D> ();
		m_Rigidbody.gravityScale = RunnerGravity;
	}

	void Update () {
		if (Input.GetButtonDown (UserInput.Jump)) {
			Jump ();
		}
	}

	void FixedUpdate () {
		if (m_State == RunnerState.Jumping) {
			m_NoGravityTime -= Time.deltaTime;
			if (m_NoGravityTime <= 0) {
				m_Rigidbody.gravityScale = RunnerGravity;
				State = RunnerState.InAirAfterJump;
			}
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.layer == LayerMask.NameToLayer (LayerName.Wall)) {
			State = RunnerState.Failed;
			if (Died != null) {
				Died (this, new EventArgs ());
			}
		} else if (coll.gameObject.layer == LayerMask.NameToLayer (LayerName.Ground)) {
			State = RunnerState.Running;
		}
	}
}
