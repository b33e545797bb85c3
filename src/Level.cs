using UnityEngine;

public class Level : MonoBehaviour {

	/// <summary>
	/// Zero-based level index. New instances start locked until LevelSelection sets both fields.
	/// </summary>
	public int tag = 0;
	public bool isLocked = true ;
	// Use this for initialization
	void Start () {
	
	}
	

}
