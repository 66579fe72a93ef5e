/*
 * Keeps the player's diamond total under the "TotalDiamonds" preference. Each change reads the
 * stored value, adjusts it and writes it back. A missing key reads as 0, and no limit is applied,
 * so subtracting more than is stored leaves a negative total.
 */
using UnityEngine;

public class DiamondManagement : MonoBehaviour {

	public DiamondManagement(){

	}

	public int getTotalNumberOfdiamonds(){
		int val = PlayerPrefs.GetInt("TotalDiamonds");
		return val;
	}

	public void addDiamondCountToTotal(int value){
		int val = getTotalNumberOfdiamonds ();
		val += value;
		PlayerPrefs.SetInt("TotalDiamonds", val);
	}

	public void decrementDiamondCountFromTotal(int value){
		int val = getTotalNumberOfdiamonds ();
		val -= value;
		PlayerPrefs.SetInt("TotalDiamonds", val);
	}
}
