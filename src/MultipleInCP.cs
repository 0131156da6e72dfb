/*
 * Every 3 seconds a random index picks the icon shown on btnIAP; InAppPromotion opens the link at
 * that same index, so gameLinks must cover every gameIcons index.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultipleINCP : MonoBehaviour {
	public Button btnIAP;

	public int gameIndex =0;
	public Sprite[] gameIcons; 
	public string[] gameLinks;
	// Use this for initialization
	void Start () {

		InvokeRepeating ("UpdateInAppPromtion",0f,3f);
	}
	
	public void InAppPromotion () {
		Application.OpenURL (""+gameLinks[gameIndex]);
	}

	void UpdateInAppPromtion(){
	
		gameIndex =Random.Range(0,gameIcons.Length);
		btnIAP.image.overrideSprite = gameIcons [gameIndex];

	}
}
