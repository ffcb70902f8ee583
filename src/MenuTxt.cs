/*
 * Sets a GUIText label to the text for txt in the saved language, read from the "Language" key and
 * defaulting to "En"; LangChange saves a new language and relabels at once.
 */
using UnityEngine;

public class MenuTxt : MonoBehaviour {
    public enum GuiTxt
    {
        Play, Mouse, Ball, Sleep, Chair, Meat, Milk, Fish, Heal, Toilet,None
    }
    public GuiTxt txt;
    public int sizeFont = 40;
    private string ln="En";
    LanguageTxt LT = new LanguageTxt();
    public Color colorTxt = Color.magenta;
    void Start()
    {
        // Font size scales with screen width, e.g. 1080 / 40 = 27.
        guiText.fontSize = Screen.width / sizeFont;
        if (PlayerPrefs.HasKey("Language")) {
            ln = PlayerPrefs.GetString("Language");
        }
        LangSelect();
        guiText.material.color = colorTxt;
    }
    private void LangSelect()
    {
        if (txt.ToString() != "None")
        {
            // Any code other than "Ru" falls back to English, and None keeps the existing text.
            if (ln == "Ru")
            {
                guiText.text = LT.SelectTxtRu(txt.ToString());
            }
            else {
                guiText.text = LT.SelectTxtEn(txt.ToString());
            }
        }
    }
    public void LangChange(string lang)
    {
        ln = lang;
        PlayerPrefs.SetString("Language", ln);
        LangSelect();
    }
}
