// Stand-in for the minimap asset (not its code): keeps the object the map follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour {
	public GameObject m_Target;
}
