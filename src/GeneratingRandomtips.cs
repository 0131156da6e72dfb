using UnityEngine;
using UnityEngine.UI;

public class GeneratingRandomtips : MonoBehaviour {

	public  string[] tips;
	public Text info;

		// Use this for initialization
		void Start () {
		generateRandmTips ();
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public  void  generateRandmTips(){
		
		// Random.Range with int bounds excludes the upper bound, so any index is valid; an empty
		// tips array makes this throw.
		info.text = tips [Random.Range (0, tips.Length)];
		
		}
}
