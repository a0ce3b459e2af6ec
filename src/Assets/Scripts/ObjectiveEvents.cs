using UnityEngine;

public class ObjectiveEvents : MonoBehaviour {
    private dfRichTextLabel _richTextLabel;

	// Use this for initialization
	public void Start () {
        _richTextLabel = GetComponent<dfRichTextLabel>();
	}
	
	// Update is called once per frame
	void Update () {
        // Shows the brief as last built by UpdateBrief; it is not rebuilt here.
        _richTextLabel.Text = GameStatus.GetCurrentBrief();
	}
}
