using UnityEngine;

public class Hurdle : MonoBehaviour {

	public int tag;
	public bool isFreeValue ;

	// Use this for initialization
	void Start () {
		if( isFreeValue )
		{
			// Free hurdles always end up with a tag of zero or below: 4 or -4 both become -4.
			tag = Mathf.Abs( tag ) * (-1);
		}
	}
}
