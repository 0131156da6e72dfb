using UnityEngine;

public class OpeningDoor : MonoBehaviour {

	public Transform leftDoor;
	public Transform rightDoor;
	public bool open;
	// Use this for initialization
	void Start () {
		open = false;
	}
	
	// Update is called once per frame
	void Update () {
		DoorOpen ();
	}
	public void DoorOpen(){
		// Opens once, when 7 enemies are dead, which is the wave 3 start; open keeps the 90-degree
		// rotation from repeating each frame.
		if (!GameObject.Find ("WaveSequenceManager").GetComponent<GameStart> ().isopen && DamageManager.deadEnemies >= 7 && !open) {
		
			leftDoor.Rotate (0f, -90f, 0f);
			rightDoor.Rotate (0f, 90f, 0f);
			open = true;
		}
		}

}
