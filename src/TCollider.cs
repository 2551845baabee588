using UnityEngine;

public class TCollider : MonoBehaviour
{
    public Entity ENTITY;
	// Use this for initialization
	void Start ()
    {
        // Links this child collider to the Entity on its parent object.
        ENTITY = transform.parent.gameObject.GetComponent<Entity>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
