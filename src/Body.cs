/*
 * Holds this child at its parent's local origin each frame and passes every trigger tagged "cell"
 * to the parent Entity as a cell change.
 */
using UnityEngine;

public class Body : MonoBehaviour {
	
	
	public Entity ENTITY;
	// Use this for initialization
	void Start () {
		Init();
	}

	public void Init(){
		ENTITY = transform.parent.gameObject.GetComponent<Entity>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.localPosition.x != 0 || transform.localPosition.y != 0){
			transform.localPosition = Vector3.zero;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "cell"){
			Cell c = other.GetComponent<Cell>();
			ENTITY.OnMoveToOtherCell(c.POS);
		}
	}
	

}
