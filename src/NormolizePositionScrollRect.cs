/*
 * Scrolls this object's ScrollRect to its top (normalized value 1) when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class NormolizePositionScrollRect : MonoBehaviour {

	void Start () {
		GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
	}
}
