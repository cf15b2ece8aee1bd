/*
 * Supplies ground segments to the ground controller. At start it loads each ground prefab from the
 * Grounds resource folder and keeps one hidden template instance of each. Next makes a weighted
 * random pick at the current level, returning a pooled ground of that type or else a copy of the
 * template. NormalGround always copies the serialized normal ground. TakeBack returns a ground to
 * a pool of up to 20, destroying it when the pool is full.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GroundGenerator : MonoBehaviour {
    [SerializeField]
    Transform m_WhereToDie;
    [SerializeField]
    Ground m_NormalGround;

    GameObject[] m_AllGroundPrefab;
    List<Ground> m_AllGround;
    int m_TotalChance;
    GroundPool m_GroundPool;
    
    public Ground Next
    {
        get
        {
            return PickOneGround();
        }
    }
    public Ground NormalGround
    {
        get
        {
            Ground _ground = Instantiate(m_NormalGround);            
            // New grounds are parked 20 units below the origin and hidden until they are
            // positioned.
            _ground.transform.position = 20 * Vector3.down;
            _ground.Hidden = true;
            _ground.WhereToDie = m_WhereToDie;            
            return _ground;
        }
    }

    public void TakeBack(Ground inGround)
    {
        if (m_GroundPool.Add(inGround))
        {
            Debug.Log("缓存");   
        }
        else
        {
            Debug.Log("毁灭");
            Destroy(inGround.gameObject);
        }
    }

	void Start () {
        m_AllGround = new List<Ground>();
        m_GroundPool = new GroundPool(20);
        LoadAllGround();
	}

	/*-------------------------------------------------
	 *加载所有地块资源，加入机会值，根据机会值来实例化
	 * ------------------------------------------------- */
	void LoadAllGround(){
		//从resources文件夹，下载地块的资源
		//用Resources.LoadAll这个方法
		m_AllGroundPrefab = Resources.LoadAll<GameObject>(ResourcePath.PrefabGround);
		foreach (GameObject g_Ground in m_AllGroundPrefab)
		{
			Ground _ground = Instantiate(g_Ground).GetComponent<Ground>();            
			_ground.transform.position = 20 * Vector3.down;
			_ground.Hidden = true;
			_ground.WhereToDie = m_WhereToDie;			
			m_AllGround.Add(_ground);
			// Total weight at the starting level; PickOneGround takes it again at the current level.
			m_TotalChance += _ground.ChanceToSpawn(GameInfo.GameLevel);
		}
	}
	/*-------------------------------------------------
	 *机会改变方法
	 * ------------------------------------------------- */
	void ChangeChance(int from,int to){
		// Moves the running total by the difference between two weights.
		this.m_TotalChance += to - from;
	}

    /// <summary>
    /// 模拟掷骰子方式，随机返回地块
    /// </summary>
    /// <returns></returns>
    Ground PickOneGround(){
        // The total is recomputed on each pick, so level changes take effect immediately.
        m_TotalChance = m_AllGround.Sum(g => g.ChanceToSpawn(GameInfo.GameLevel));
        // The roll runs from 1 to the total inclusive. The first ground whose running sum reaches
        // the roll is chosen. For example, with weights 10, 5, 10 and a roll of 12, the sums are
        // 10 then 15, so the second ground is picked.
        int _rnd = Random.Range(1, m_TotalChance+1);        
        int _num = 0;
        for (int i = 0; i < m_AllGround.Count; i++)
        {            
            _num += m_AllGround[i].ChanceToSpawn(GameInfo.GameLevel);
            if (_num>= _rnd)
            {
                // A pooled ground of the same type is reused before a new copy of the template is
                // made.
                Ground _ground = m_GroundPool.GetGroundByType(m_AllGround[i].TypeOfGround);
                if (_ground == null)
                {
                    Debug.Log("Instantiate++++++++++++++");
                    _ground = Instantiate(m_AllGround[i]);
                }
                else 
                {
                    Debug.Log("从缓存获取");
                }                                                    
                return _ground ;
            }
        }
        // Reached when the total weight is zero, for example when no prefab was loaded, because a
        // roll of 1 never meets a sum of 0.
        return null;
    }
}
