using UnityEngine;

public class SuperArray2DInt_List{ //슈퍼세이브에 사용
	public int[] NUM;
	private int NUM_DEFAULT =0;//초기값
	public SuperInt N=null;				//배열 크기 
	private string KEY="udstt";
	public SuperArray2DInt_List(int n_init,int size_2,int initv,string key){
		// Count is stored under key+key, so key "ab" gives "abab".
		this.N = new SuperInt (n_init,key+key);
		KEY = key;
		this.NUM = new int[N.Get ()];
		NUM_DEFAULT = initv;
	}
	public int Get(int index,int index2){
		// Unwritten slots return initv. Key "ab", row 3, column 1 reads "ab3j1".
		return PlayerPrefs.GetInt(KEY+index+"j"+index2,NUM_DEFAULT);
	}
	public void Set(int index,int index2,int value){
		PlayerPrefs.SetInt (KEY+index+"j"+index2,value);
	}
	public void AddItem(int value){
		//여기서 지정되는 숫자는 리스트 순번이 아니라 값같은것.. 예를들어 알(리스트 순번)의 번호(지정값). 44, 밖에는..지역..번호
		this.N.PlusAndSave(1);
		// The count is saved first, so a count of 2 becomes 3 and value goes to row 2.
		Set (this.N.Get () - 1,0, value);
	}
	public void AddItem2values(int value,int value2){
		//여기서 지정되는 숫자는 리스트 순번이 아니라 값같은것.. 예를들어 알(리스트 순번)의 번호(지정값). 44, 밖에는..지역..번호
		this.N.PlusAndSave(1);
		Set (this.N.Get () - 1,0, value);
		Set (this.N.Get () - 1,1, value2);
	}
}
