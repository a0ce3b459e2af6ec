// Stand-in for the Daikon Forge GUI (the df* classes), a Unity asset that no registry serves: only the members the
// scripts call. Controls keep their state and draw nothing; the example delivers clicks and value changes.
using UnityEngine;

public class dfControl : MonoBehaviour {
    private bool isVisible = true;
    public bool IsEnabled = true;
    public float Width;
    public float Height;

    // Visible only when this control and every dfControl above it are.
    public bool IsVisible {
        get {
            for (Transform t = transform; t != null; t = t.parent) {
                dfControl control = t.GetComponent<dfControl>();
                if (control != null && !control.isVisible) return false;
            }
            return true;
        }
        set { isVisible = value; }
    }

    public void Enable() {
        IsEnabled = true;
    }
}

public class dfPanel : dfControl { }
public class dfTextureSprite : dfControl { }
public class dfMouseEventArgs { }

public class dfButton : dfControl {
    public string BackgroundSprite;
}

public class dfRichTextLabel : dfControl {
    public string Text;
}

public class dfProgressBar : dfControl {
    public float Value;
}
