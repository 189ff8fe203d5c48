using UnityEngine;
using System;

public class Fondos : MonoBehaviour {

    public Sprite[] sprites;



    // Use this for initialization
    void Start () {
		SpriteRenderer mySpriteRenderer = GetComponent<SpriteRenderer>();
		
        // Integer Range excludes its maximum, so any index fits; an empty array throws.
        mySpriteRenderer.sprite = sprites[UnityEngine.Random.Range(0, sprites.GetLength(0))];
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
