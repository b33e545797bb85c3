/*
 * Empty component that runs in the editor, under a custom menu path.
 */
using UnityEngine;
 
[ExecuteInEditMode]
[AddComponentMenu("UnityFS/Helpers/Mirror Wing")]
public class MirrorWing : MonoBehaviour {
}
