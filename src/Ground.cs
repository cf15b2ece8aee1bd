/*
 * A ground segment with Head and Tail child markers. While shown, it raises ReadyToDie each frame
 * its tail sits left of WhereToDie. Reset shows all its coins again. Its spawn weight for a level
 * comes from the GroundChance table for its type.
 */
using UnityEngine;
using System;

public class Ground : MonoBehaviour {
    public event EventHandler ReadyToDie;

    public GroundType TypeOfGround;
    public Transform WhereToDie;

    Transform m_Head;
    Transform m_Tail;
    CoinsController[] m_CoinControllers;
    float m_DisToMove;

    public float HeadPositionX
    {
        get { return m_Head.position.x; }
    }
    public float TailPositionX
    {
        get { return m_Tail.position.x; }
    }
    public int ChanceToSpawn(int level)
    {       
        int[]chance= GroundChance.GetChanceByGroundType(TypeOfGround);
        // The level indexes a ten-entry array, so levels 0 to 9 are valid.
        return chance[level];
    }

    public bool Hidden
    {
        get { return !gameObject.activeSelf; }
        set { gameObject.SetActive(!value); }
    }

    public void Reset()
    {
        foreach (CoinsController control in m_CoinControllers)
        {
            control.HideAll(false);
        }
    }

    void Awake()
    {
        // Child objects named Head and Tail must exist, or the position getters will throw.
        m_Head = transform.Find("Head");
        m_Tail = transform.Find("Tail");
        m_CoinControllers = gameObject.GetComponentsInChildren<CoinsController>();
    }

    void Update()
    {
        if (!Hidden)
        {
            if (TailPositionX < WhereToDie.position.x)
            {
                if (ReadyToDie != null)
                    ReadyToDie(this, new EventArgs());                               
            }                       
        }
    }
}
