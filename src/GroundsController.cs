/*
 * Scrolls a chain of ground segments left and keeps it filled. On start it hands any child grounds
 * to the generator's pool. It then places a normal ground at the fixed start position, two more
 * placed directly after it, and a configured number of random ones with gaps between them. When a
 * ground's tail passes the exit point, it is hidden, unsubscribed, returned to the generator and
 * replaced after the last ground. Speed follows the game level, and distance is read from how far
 * this object has moved.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroundsController : MonoBehaviour {
	[SerializeField]
	int m_NumOfGroundInScreen;
	[SerializeField]
	GroundGenerator m_Generator;
	[SerializeField]
	Ground m_LastGround;
	[SerializeField]
	Ground m_NormalGround;
	public float MoveSpeed { get; set; }	
	public bool Running { get; set; }

	public float GapLength {
		get{
			// Treats JumpSpeed over scaled gravity as rise time, so 2 * speed * JumpSpeed / g is
			// the horizontal distance covered over one jump, plus the distance covered during the
			// no-gravity time. For example, speed 8, JumpSpeed 10, scale 2 and |g| 9.81 give about
			// 8.15. The result is then randomised between half and all of that, plus one unit.
			float _gapLen = 2f * MoveSpeed * GameInfo.WhoIsRunning.JumpSpeed / (GameInfo.WhoIsRunning.RunnerGravity * Mathf.Abs(Physics2D.gravity.y));
			_gapLen += MoveSpeed * GameInfo.JumpNoGravitTime;
			return Random.Range (_gapLen/2, _gapLen)+1f;
		}
	}

	public List<Ground> GroundsInUse { get; set; }
	
	void OnEnable(){
		GameInfo.LevelChanged += GameInfo_LevelChanged;
	}
	void OnDisable(){
		GameInfo.LevelChanged -= GameInfo_LevelChanged;
	}
	// Use this for initialization
	void Start () {		
		m_Generator = GetComponent<GroundGenerator> ();
		Ground[] _grounds = gameObject.GetComponentsInChildren<Ground> ();
		foreach (Ground g in _grounds) {	
			m_Generator.TakeBack (g);
		}		
		GroundsInUse = new List<Ground> ();
		MoveSpeed = DataByLevel.GroundMoveSpeed[GameInfo.GameLevel];
		ResetPosition ();
		Running = true;
	}
	/// <summary>
	/// Resets the position.
	/// </summary>
	public void ResetPosition(){
		// Grounds already in use are destroyed here rather than returned to the pool.
		for (int i = 0; i < GroundsInUse.Count; i++) {
            try
            {
                Destroy(GroundsInUse[i].gameObject);
            }
            catch (System.Exception)
            {
                
                throw;
            }
		}
		GroundsInUse.Clear ();
		Ground _ground = m_Generator.NormalGround;
		_ground.transform.position = PositionDefine.GroundBown;
		_ground.Hidden = false;
		_ground.ReadyToDie += Ground_ReadyToDie;
		_ground.transform.SetParent(this.transform);
		m_LastGround = _ground;		
		// A gap of 0 places these grounds directly against the previous tail, forming a start
		// strip with no gaps.
		PositionAGround(m_Generator.NormalGround,0);
		PositionAGround(m_Generator.NormalGround,0);
		for (int i = 0; i < m_NumOfGroundInScreen; i++) {				
			PositionAGround(m_Generator.Next);
		}
	}
	// Update is called once per frame
	void Update () {		
		if (Running) {
			float _dis = MoveSpeed * Time.deltaTime;
			transform.Translate (Vector3.left * _dis);			
		}
	}

	void FixedUpdate(){
		// Measured from world x 0, so the distance assumes this container starts at the origin.
		GameInfo.Distance = Mathf.Abs (transform.position.x);
	}

	void Ground_ReadyToDie (object sender, System.EventArgs e)
	{
		Ground _ground = (Ground)sender;
		_ground.Hidden = true;
		// A pooled ground is subscribed again when it is reused. Without this line, the handler
		// would run twice when it next exits.
		_ground.ReadyToDie -= Ground_ReadyToDie;
		GroundsInUse.Remove(_ground);
		m_Generator.TakeBack (_ground);
		PositionAGround(m_Generator.Next);
	}
	
	void PositionAGround(Ground ground){
        PositionAGround(ground, GapLength);
	}

    void PositionAGround(Ground ground,float gapLen)
    {
        // Places the new ground gapLen to the right of the previous ground's tail, at the fixed
        // ground height.
        ground.transform.position = new Vector3(m_LastGround.TailPositionX + gapLen, PositionDefine.GroundBown.y, PositionDefine.GroundBown.z);
        ground.Hidden = false;
        ground.ReadyToDie += Ground_ReadyToDie;
        ground.transform.SetParent(this.transform);
        m_LastGround = ground;
        GroundsInUse.Add(ground);
    }

	void GameInfo_LevelChanged (object sender, IntFromToEventArgs e)
	{
		// e.To indexes the ten-entry speed table, one entry per level 0 to 9.
		MoveSpeed = DataByLevel.GroundMoveSpeed[e.To];
	}
}
