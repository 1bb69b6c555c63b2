/*
 * Shows a window whose button label, status text and green marker mirror
 * PMC_Setting.code.FullNudity, and hides it again on Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIModWindow : MonoBehaviour {
    private ModInfoCell CurCell;
    public Text txtInstall;
    public Text txtStats;
    public GameObject green;
    private void Start () {
    }

    public void Open () {
        gameObject.SetActive (true);
        // The flag is read only here in Open, so the labels go stale if it changes while the
        // window stays open.
        if (PMC_Setting.code.FullNudity) {
            txtInstall.text = "Uninstall";
            txtStats.text = "Installed And Live";
            green.SetActive (true);
        } else {
            txtInstall.text = "Install";
            txtStats.text = "Uninstalled";
            green.SetActive (false);
        }
    }

    public void Close () {
        gameObject.SetActive (false);
    }
    
}
