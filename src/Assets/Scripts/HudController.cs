/*
 * Drives two HUD images: it pulses the power-up icon while time runs at the power-up scale, and it
 * sets the detection image's alpha from the guard's detection level.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudController : MonoBehaviour
{
    GameObject player;
    PlayerController playCon;
    public GameObject powerUp;
    public GameObject detection;
    RawImage powerUpImage;
    RawImage detectionImage;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag ("Player");
        playCon = player.GetComponent (typeof(PlayerController)) as PlayerController;
        powerUpImage = powerUp.GetComponent (typeof(RawImage)) as RawImage;
        detectionImage = detection.GetComponent (typeof(RawImage)) as RawImage;
    }

    // Update is called once per frame
    void Update()
    {
        // The check is exact equality, so the icon shows only while Time.timeScale equals
        // timePowerUpScale.
        if (Time.timeScale == playCon.timePowerUpScale) {
            float lev = Mathf.Sin (Time.unscaledTime / Mathf.PI * 24);
            // Maps the sine from -1..1 to an alpha of 0..1. Unscaled time keeps the pulse rate
            // independent of the slowed time scale.
            lev = (lev + 1) / 2.0f;
            Color c = powerUpImage.color;
            c.a = lev;
            powerUpImage.color = c;
        }
        else {
            Color c = powerUpImage.color;
            c.a = 0;
            powerUpImage.color = c;
        }
    }

    public void setDetectionLevel (float lev) {
        // Alpha reaches 1 at level 80. For example, level 40 gives an alpha of 0.5.
        detectionImage.color = new Color (1, 1, 1, lev / 80);
    }
}
