/*
 * Base page component whose virtual ShowPage and ClosePage toggle a page object and, when a bold
 * button variant exists, widen or restore its layout element.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cs_Page : MonoBehaviour
{
    [Header("Page")]
    public GameObject Page;
    public LayoutElement LayoutElement;
    public GameObject ButtonsBold;

    /// <summary>
    /// LayoutElement is only touched when ButtonsBold is set, so it must be assigned whenever
    /// ButtonsBold is.
    /// </summary>
    public virtual void ShowPage()
    {
        if (Page != null )
        {
            Page.SetActive(true);
        }
        if (ButtonsBold != null)
        {
            LayoutElement.flexibleWidth = 1.8f;
            ButtonsBold.SetActive(true);
        }
    }
    public virtual void ClosePage()
    {
        if (Page != null)
        {
            Page.SetActive(false);
        }
        if (ButtonsBold != null)
        {
            LayoutElement.flexibleWidth = 1f;
            ButtonsBold.SetActive(false);
        }
    }
}
