/*
 * Loads the prefab at Resources path Avatar/0 on start, then attaches it under this object at zero
 * local position and rotation, unit scale, named after that id.
 */
using UnityEngine;

public class Avatar : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				loadAvatar ();
		}

		public void loadAvatar ()
		{
				int avatarBoomId = 0;
				
				Object avatarBoom = Resources.Load (string.Format ("Avatar/{0}", avatarBoomId));
				
				// A missing prefab makes Resources.Load return null, so no avatar is created.
				if (avatarBoom != null) {
						GameObject avatar = Instantiate (avatarBoom)as GameObject;
						avatar.transform.parent = this.transform;
						avatar.transform.localScale = Vector3.one;
						avatar.transform.localEulerAngles = Vector3.zero;
						avatar.transform.localPosition = Vector3.zero;
						avatar.name = avatarBoomId.ToString ();	
				}
		}
}
