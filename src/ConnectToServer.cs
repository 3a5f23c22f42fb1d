/*
 * Fills a loading bar over about three seconds, shows its percentage, and loads the GameT scene
 * once the bar is full.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConnectToServer : MonoBehaviour
{
    private bool onLoginToServer = true;
    public Image sliderLoading;
    public Text txtValueLoading;

    void Update()
    {
        sliderLoading.fillAmount += Time.deltaTime / 3; // Slowly loading
        txtValueLoading.text = Mathf.RoundToInt(sliderLoading.fillAmount * 100) + " %";

        // Comparing exactly with 1 works because Image.fillAmount is clamped to the 0 to 1 range.
        if (onLoginToServer && sliderLoading.fillAmount == 1)
        {
            SceneManager.LoadScene("GameT");
        }
    }
}
