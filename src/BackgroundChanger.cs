using UnityEngine;
using UnityEngine.UI;

// Puts its screen's picture on the scene's shared background.
public class BackgroundChanger : MonoBehaviour {
    public Image background;
    public Sprite sprite;

    public void Apply() {
        background.sprite = sprite;
    }
}
