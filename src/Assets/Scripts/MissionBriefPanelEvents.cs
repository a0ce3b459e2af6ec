using UnityEngine;

public class MissionBriefPanelEvents : MonoBehaviour {
    private dfPanel _panel;
    public dfRichTextLabel Brief;

    // Use this for initialization
	public void Start () {
        _panel = GetComponent<dfPanel>();
	}
	
	// Update is called once per frame
    public void Update()
    {
        // Rebuilt every frame while visible so the text reflects counts set by the last level
        // click.
        if (_panel.IsVisible && Brief != null) {
            GameStatus.UpdateBrief();
            Brief.Text = GameStatus.GetCurrentBrief();
        }
    }
}
