using UnityEngine;
using UPersian.Components; // This is required for RtlText component
using UPersian.Utils; // This is required for RTL Text fix
/// <summary>
/// Reads the same Persian text three ways: the wrapped and RtlFix-ed text, the stored text, and the
/// stored text with only RtlFix.
/// </summary>
public class UPersianTextExample : MonoBehaviour
{
    /// <summary>
    /// RtlText component to show Persian Text
    /// </summary>
    [SerializeField] private RtlText upText;
    private void Awake()
    {
        // Example of using UPersian inside awake
        // you may put your text in a serialized field, and etc; In this example we just have Persian text here
        upText.text = "سلام بدون نیاز به تغییر متن!";
        print(upText.text);
        print(upText.BaseText);
        print(upText.BaseText.RtlFix());
    }
}
