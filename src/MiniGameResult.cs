/// <summary>
/// Each time the object is enabled, fills three text fields with a random congratulation, the award
/// and a fixed label, then deactivates itself three seconds later.
/// </summary>
public class MiniGameResult : UnityEngine.MonoBehaviour {
	public static MiniGameResult Instance;
	public string[] CongratulationText;
	public UnityEngine.UI.Text[] Cong_Text;
	public string Award;
	// Use this for initialization
	private void Start() {
		Instance = this;
	}
	private void OnEnable() {
		// The integer Range excludes its upper bound, so any message can be picked; an empty array
		// leaves index 0 out of range.
		Cong_Text [0].text = CongratulationText [UnityEngine.Random.Range (0, CongratulationText.Length)];
		Cong_Text [1].text = Award + "";
		Cong_Text [2].text = "RECEIVED";
		Invoke ("Disable", 3.0f);
	}
	private void Disable()
	{
		gameObject.SetActive (false);
	}
}
