/*
 * Unlocking hides both lock objects, and LoadCoin writes the saved "Coin" count into the label, 0
 * when none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public GameObject LevelLock;
    public GameObject WorldLock;
    public Text coinText;

    public void UnlockWorld()
    {
        LevelLock.SetActive(false);
        WorldLock.SetActive(false);
    }

    public void LoadCoin()
    {
        coinText.text = string.Empty + PlayerPrefs.GetInt("Coin", 0);
    }
}
