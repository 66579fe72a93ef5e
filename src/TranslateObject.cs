using UnityEngine;

/*
 * this class makes the object to move to the player
 */ 
public class TranslateObject : MonoBehaviour {

    public float moveSpeed;
    private Vector3 originalPos;
    private Transform myTransform;    

    void Awake()
    {
        Debug.Log("awake in TranslateObject");
        myTransform = GetComponent<Transform>();
    }

    // Use this for initialization
    void Start () {
        Debug.Log("Start in TranslateObject");
    }
	
	// Update is called once per frame
	void Update () {
        // Moves along local -z at moveSpeed units per second, whatever the frame rate.
        myTransform.Translate (-Vector3.forward * Time.deltaTime * moveSpeed);
		
	}
}
