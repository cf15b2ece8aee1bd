/*
 * A collectible coin. When a collider tagged as the runner enters its trigger, it hides itself by
 * moving to the not-visible layer and raises Eaten. It does not fire again until it is shown
 * again.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(SpriteRenderer))]
public class Coin : MonoBehaviour, ICoin {
    public int Value;
    public event EventHandler Eaten;
	void OnTriggerEnter2D(Collider2D coll){
        if (!Hidden&&coll.gameObject.tag== ObjectTags.RunnerTag)
        {
            Hidden = true;
            if (Eaten != null)
                Eaten(this,new EventArgs());
        }
    }

    /// <summary>
    /// The hidden state is stored only as the object's layer, so there is no separate flag.
    /// </summary>
    public bool Hidden
    {
        get { return gameObject.layer == LayerMask.NameToLayer(LayerName.NotVisible); }
        set
        {
            gameObject.layer = value? LayerMask.NameToLayer(LayerName.NotVisible):LayerMask.NameToLayer(LayerName.Default);
        }
    }
}
