using UnityEngine;

public class SuperArrayInt_List{
	public SuperInt N=null;				//count
	private string KEY;
	public SuperArrayInt_List(bool has_0,bool flag2,string key){
		// Kept like SuperArray2DInt_List: the count under key+key, row i under key+i.
		// With has_0 and nothing saved the list holds one item, 0 (unwritten rows read 0).
		// flag2 changes nothing.
		this.N = new SuperInt(has_0 ? 1 : 0,key+key);
		KEY = key;
	}
	public int Get(int index){
		return PlayerPrefs.GetInt(KEY+index,0);
	}
	public void AddItem(int value){
		// The row is written before the count is saved, so the save keeps both.
		PlayerPrefs.SetInt(KEY+N.Get(),value);
		this.N.PlusAndSave(1);
	}
}
