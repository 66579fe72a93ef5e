/*
 * While the coin-attract power is on, each coin within 20 units of the object tagged CoinSpark is
 * pulled toward it. The coin then blinks out for half a second and is put back at its starting
 * local position about one second later.
 */
using UnityEngine;
using System.Collections;
public class CoinRotate : MonoBehaviour {
	GameObject target;
	Vector3 coinLocalPosition;
	int i;
	int j;
	public void Awake(){
		Debug.Log ("awake in CoinRotate");
        target = GameObject.FindGameObjectWithTag ("CoinSpark");
	}

	void Start () {
		Debug.Log ("Start in CoinRotate");
	}
	// Update is called once per frame
	void Update () {
		if (AddPowersScript.attractCoins) {
			if (Vector3.Distance (transform.position, target.transform.position) < 20) {
				Vector3 targetPoint = target.transform.position;
				// i and j latch after their first use, so the starting position is saved once,
				// before any movement, and the reset is scheduled once.
				if (i == 0) {
					coinLocalPosition = transform.localPosition;
					i++;
				}
				if (transform.gameObject.GetComponent<Renderer> ().isVisible) {
					// At 70 units per second, a coin at the 20-unit edge reaches the target in
					// about 0.29 seconds.
					transform.position = Vector3.MoveTowards (transform.position, targetPoint, Time.deltaTime * 70f);
					StartCoroutine ("hideCoins");
				}
				if (j == 0) {
					Invoke ("SetToOriginalPosition", 1.0f);
					j++;
				}
			}
		}
	}

	void SetToOriginalPosition ()
	{
		gameObject.transform.localPosition=coinLocalPosition;
	}

	IEnumerator hideCoins(){

		yield return new WaitForSeconds (0.5f);
		transform.gameObject.GetComponent<Renderer> ().enabled = false;
		StartCoroutine ("enableCoins");
	}

	IEnumerator enableCoins(){

		yield return new WaitForSeconds (0.5f);
		transform.gameObject.GetComponent<Renderer> ().enabled = true;
	}
}
